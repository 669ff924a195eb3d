/*
 * Parses a nine-character ARGB hex string such as "#80FF0000" into a WPF Color. Any string that
 * cannot be parsed gives fully transparent black.
 */
using System;
using System.Windows.Media;
using System.Globalization;

namespace VELLENO.Dashboard.Contracts.Presentable.Helpers
{
    using Color = System.Windows.Media.Color;

    /// <summary>
    /// Converts the string in a color
    /// </summary>
    public static class StringToColor
    {
        /// <summary>
        /// The first character is skipped without being checked. Characters 1–2, 3–4, 5–6 and 7–8
        /// are parsed as hex alpha, red, green and blue. Example: "#80FF0000" gives A = 128, R =
        /// 255, G = 0, B = 0. Any other length, or any pair that is not hex, returns
        /// Color.FromArgb(0, 0, 0, 0).
        /// </summary>
        public static Color GetColorFormArgbString(string argb)
        {
            Color color = Color.FromArgb(0, 0, 0, 0);
            // check the string
            if (argb.Length == 9)
            {
                byte a;
                string aStr = argb.Substring(1, 2);
                if (Byte.TryParse(aStr, NumberStyles.HexNumber, null, out a))
                {
                    byte r;
                    string rStr = argb.Substring(3, 2);
                    if (Byte.TryParse(rStr, NumberStyles.HexNumber, null, out r))
                    {
                        byte g;
                        string gStr = argb.Substring(5, 2);
                        if (Byte.TryParse(gStr, NumberStyles.HexNumber, null, out g))
                        {
                            byte b;
                            string bStr = argb.Substring(7, 2);
                            if (Byte.TryParse(bStr, NumberStyles.HexNumber, null, out b))
                            {
                                // all conversions were successfully
                                color = Color.FromArgb(a, r, g, b);
                            }
                        }
                    }
                }
            }
            return color;
        }
    }
}
