/*
 * Helpers for strings, colors and enums. They trim blank text to null, convert colors to and from
 * eight-digit RGBA hex text or bytes, strip characters that are invalid in file or path names,
 * pick a contrasting black or white, and read an enum value's Description.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace SonarThemeEditor
{
    internal static class ExtensionMethods
    {
        /// <summary>
        /// Null, empty and whitespace-only input all become null, so callers can test one null
        /// instead of every kind of blank.
        /// </summary>
        internal static string TrimToNull(this string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return null;
            }
            else
            {
                return str.Trim();
            }
        }

        internal static bool IsHexString(this string hexString)
        {
            // The pattern is anchored at the start only, so just the first two characters are
            // tested; RGBAStringToColor relies on byte.TryParse to reject bad later pairs.
            return Regex.IsMatch(hexString, "^([A-Fa-f0-9]{2})", RegexOptions.Singleline);
        }

        internal static string ToRGBAString(this Color color)
        {
            // Channel order is red, green, blue, alpha, each as two uppercase hex digits: opaque
            // orange gives FF7F00FF.
            return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", color.R, color.G, color.B, color.A);
        }

        internal static Color RGBAStringToColor(this string text)
        {
            //  Ex. FF7F00FF
            if ((text.Length == 8) && (IsHexString(text)))
            {
                var bytes = new byte[4];
                for (int i = 0; i < 4; i++)
                {
                    if (!byte.TryParse(text.Substring(i * 2, 2), NumberStyles.HexNumber, null, out bytes[i]))
                    {
                        return Color.Empty;
                    }
                }
                // Alpha is the last pair, so FF7F00FF yields R 255, G 127, B 0, A 255.
                return Color.FromArgb(bytes[3], bytes[0], bytes[1], bytes[2]);
            }
            return Color.Empty;
        }

        public static string RemoveInvalidFilePathChars(this string fileName)
        {
            string invalidChars = new string(Path.GetInvalidFileNameChars()) +
                new string(Path.GetInvalidPathChars());

            var r = new Regex(string.Format("[{0}]", Regex.Escape(invalidChars)));
            fileName = r.Replace(fileName, string.Empty);
            return fileName.Trim();
        }

        internal static byte[] ToRGBABytes(this Color color)
        {
            return new byte[] { color.R, color.G, color.B, color.A };
        }

        internal static Color Invert(this Color color)
        {
            int avg = ((color.R + color.G + color.B) / 3);
            // Alpha is ignored and the average uses integer division: (200+200+200)/3 = 200 picks
            // black, while exactly 128 picks white.
            return ((avg > 128) ? Color.Black : Color.White);
        }

        internal static string GetDescription(this Enum value)
        {
            var attrs = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).
                GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attrs.Length == 0)
            {
                return value.ToString();
            }
            else
            {
                return attrs[0].Description;
            }
        }

    }
}
