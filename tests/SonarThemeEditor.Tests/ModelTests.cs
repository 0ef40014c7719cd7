/*
 * Checks the theme model and its helpers without a form: items built directly from stock and theme
 * values, category paths from a small inline template, RGBA text conversion, and bitmap bytes and
 * comparison. Items are built with null for their first two arguments and a fixed resource ID, and
 * only the template field is shared, read-only, between tests.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace SonarThemeEditor.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Root holds Console, then a category named with a single space, then Meters holding the
        /// item Peak.
        /// </summary>
        private static readonly XElement Template = XElement.Parse(
            "<SkinTemplate Name='Root'><SkinCategory Name='Console'><SkinCategory Name=' '><SkinCategory Name='Meters'>" +
            "<SkinItem Name='Peak'/></SkinCategory></SkinCategory></SkinCategory></SkinTemplate>");

        /// <summary>
        /// Passing Color.Empty as the theme value gives an unthemed item.
        /// </summary>
        private static ColorThemeItem NewColorItem(Color stock, Color theme)
        {
            return new ColorThemeItem(null, null, 4001, stock, theme, "IDC_X", "X");
        }

        [Fact]
        public void ResourceIsThemeValueWhenThemedElseStock()
        {
            var item = NewColorItem(Color.Red, Color.Empty);
            var changed = new System.Collections.Generic.List<string>();
            item.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            Assert.False(item.IsThemed);
            Assert.Equal(Color.Red, item.Resource);

            // Setting Resource themes the item and leaves the stock value as it was.
            item.Resource = Color.Blue;
            Assert.True(item.IsThemed);
            Assert.Equal(Color.Blue, item.Resource);
            Assert.Equal(Color.Red, item.StockResource);

            item.RemoveTheme();
            Assert.False(item.IsThemed);
            Assert.Equal(Color.Red, item.Resource);
            // Setting the resource and removing the theme each raise exactly one change, named
            // Resource.
            Assert.Equal(new[] { "Resource", "Resource" }, changed);
        }

        [Fact]
        public void AddThemeCopiesTheStockImage()
        {
            var stock = new Bitmap(4, 3);
            var item = new PngImageThemeItem(null, null, 1101, stock, null, "IDB_X", "X");
            item.AddTheme();
            Assert.True(item.IsThemed);
            // The themed image is a separate bitmap of the stock size, not the stock object
            // itself.
            Assert.NotSame(stock, item.Resource);
            Assert.Equal(stock.Size, item.Resource.Size);
        }

        [Fact]
        public void ExportWritesThemedOrStockValue()
        {
            var stock = new Bitmap(2, 2);
            var theme = new Bitmap(5, 4);
            var imageItem = new BmpImageThemeItem(null, null, 1201, stock, theme, "IDB_HEADER", "Header");
            // The file name is the resource ID, the resource name and the format's extension.
            Assert.Equal("1201 IDB_HEADER.bmp", imageItem.GetFileName());
            string fileName = TestHost.TempFile("bmp");
            // Export(true) writes the theme value and Export(false) the stock value; the two sizes
            // tell them apart.
            imageItem.Export(true, fileName);
            using (var image = Image.FromFile(fileName))
            {
                Assert.Equal(new Size(5, 4), image.Size);
                Assert.Equal(ImageFormat.Bmp.Guid, image.RawFormat.Guid);
            }
            imageItem.Export(false, fileName);
            using (var image = Image.FromFile(fileName))
            {
                Assert.Equal(new Size(2, 2), image.Size);
            }

            var colorItem = NewColorItem(Color.FromArgb(255, 1, 2, 3), Color.FromArgb(128, 255, 127, 0));
            colorItem.Export(true, fileName);
            // Colours are written as RGBA text: theme 255,127,0 with alpha 128 gives FF7F0080, and
            // opaque stock 1,2,3 gives 010203FF.
            Assert.Equal("FF7F0080", File.ReadAllText(fileName));
            colorItem.Export(false, fileName);
            Assert.Equal("010203FF", File.ReadAllText(fileName));
        }

        [Fact]
        public void ElementPathJoinsCategoryNames()
        {
            XElement meters = Template.Element("SkinCategory").Element("SkinCategory").Element("SkinCategory");
            // The single-space category is left out of every path; the third argument adds the
            // element itself and the second adds the root's name.
            Assert.Equal("Console | Meters", SkinTemplate.GetElementPath(meters, false, true, " | "));
            Assert.Equal("Root/Console/Meters", SkinTemplate.GetElementPath(meters, true, true, "/"));
            Assert.Equal("Console", SkinTemplate.GetElementPath(meters, false, false, "/"));
            // Starting from the item and leaving it out still gives both categories.
            Assert.Equal("Console/Meters", SkinTemplate.GetElementPath(meters.Element("SkinItem"), false, false, "/"));
        }

        [Fact]
        public void RgbaTextRoundTripsAndRejectsBadInput()
        {
            Color color = "FF7F0080".RGBAStringToColor();
            Assert.Equal(Color.FromArgb(0x80, 0xFF, 0x7F, 0x00), color);
            Assert.Equal("FF7F0080", color.ToRGBAString());
            Assert.Equal(new byte[] { 0xFF, 0x7F, 0x00, 0x80 }, color.ToRGBABytes());
            // Too few digits, or a pair that is not hex in any position, give Color.Empty instead
            // of throwing.
            Assert.Equal(Color.Empty, "FF7F00".RGBAStringToColor());
            Assert.Equal(Color.Empty, "FFZZ00FF".RGBAStringToColor());
            Assert.Equal(Color.Empty, "XXFF00FF".RGBAStringToColor());
            // Invert gives black for light grey 200 and white for mid grey 128.
            Assert.Equal(Color.Black, Color.FromArgb(200, 200, 200).Invert());
            Assert.Equal(Color.White, Color.FromArgb(128, 128, 128).Invert());
            Assert.Equal("PNG image", ResourceType.PNG.GetDescription());
        }

        [Fact]
        public void BmpBytesLoseTheFileHeader()
        {
            var bitmap = new Bitmap(3, 2, PixelFormat.Format24bppRgb);
            byte[] bytes = ImageHelper.GetBytes(bitmap, ImageFormat.Bmp);
            // A BITMAPINFOHEADER starts with its own size, 40, where the file header would start with "BM".
            Assert.Equal(40, System.BitConverter.ToInt32(bytes, 0));
            // In the info header the width field follows the size field; it is 3 here.
            Assert.Equal(3, System.BitConverter.ToInt32(bytes, 4));
        }

        [Fact]
        public void CompareBitmapsChecksSizeThenPixels()
        {
            var bitmap1 = new Bitmap(4, 4);
            var bitmap2 = new Bitmap(4, 4);
            Assert.True(ImageHelper.CompareBitmaps(bitmap1, bitmap2));
            bitmap2.SetPixel(1, 1, Color.Red);
            Assert.False(ImageHelper.CompareBitmaps(bitmap1, bitmap2));
            // A different height or a different width alone makes the bitmaps unequal.
            Assert.False(ImageHelper.CompareBitmaps(bitmap1, new Bitmap(4, 5)));
            Assert.False(ImageHelper.CompareBitmaps(bitmap1, new Bitmap(5, 4)));
        }
    }
}
