/*
 * Encodes images to byte arrays for writing into resource files. It also tests two bitmaps for
 * equality, first by size and then by the bytes ImageConverter produces for each.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

namespace SonarThemeEditor
{
    internal static class ImageHelper
    {
        /// <summary>
        /// Size of the BMP file header; a Windows RT_BITMAP resource stores the image without it,
        /// starting at the info header.
        /// </summary>
        const int BmpByteArrayHeaderSkipLength = 14;

        internal static byte[] GetBytes(Image imageToConvert, ImageFormat format)
        {
            using (var ms = new MemoryStream())
            {
                imageToConvert.Save(ms, format);
                if (format == ImageFormat.Bmp)
                {
                    //  GDI+ doesn't save the BMP bytes correctly so we have to trim off the 14 bytes that represent
                    //  the BMP file header.  
                    byte[] imageBytes = ms.ToArray();
                    byte[] imageBytesTrimmed = new byte[imageBytes.Length - BmpByteArrayHeaderSkipLength];
                    Array.Copy(imageBytes, BmpByteArrayHeaderSkipLength, imageBytesTrimmed, 0, imageBytesTrimmed.Length);                   
                    return imageBytesTrimmed; 
                }
                else
                {
                    return ms.ToArray();
                }
            }
        }

        internal static bool CompareBitmaps(Bitmap bitmap1, Bitmap bitmap2)
        {
            if (bitmap1.Width != bitmap2.Width)
            {
                return false;
            }
            if (bitmap1.Height != bitmap2.Height)
            {
                return false;
            }
            // Width and height are compared first, so bitmaps of different sizes skip the
            // conversion; the byte comparison then requires every element to match.
            byte[] bits1 = GetBitmapBits(bitmap1);
            byte[] bits2 = GetBitmapBits(bitmap2);
            if (bits1.Length != bits2.Length)
            {
                return false;
            }
            return StructuralComparisons.StructuralEqualityComparer.Equals(bits1, bits2);
        }

        internal static byte[] GetBitmapBits(Bitmap bitmap)
        {
            var converter = new ImageConverter();
            // Equality is judged on this serialized form rather than on a pixel-by-pixel loop.
            return (byte[])converter.ConvertTo(bitmap, typeof(byte[]));
        }

    }
}
