/*
 * Chooses the opaque background colour for a given theme. Each case sets only the red, green and
 * blue channels; alpha stays at 255.
 */
using VELLENO.Dashboard.Structs.Chart;
using System.Windows.Media;
using static VELLENO.Dashboard.Structs.Chart.StyleSettings;

namespace VELLENO.Dashboard.Structs.Design
{
    public static class BackgroundColorsForThemes
    {
        public static Color GetColor(TelerikTheme theme)
        {
            // These starting values, a dark grey of 68 in each channel, are returned for any theme
            // without a case below.
            byte a = 255;
            byte r = 68;
            byte g = 68;
            byte b = 68;
            // Each case overwrites all three channels, so once a theme matches, no channel keeps
            // its default value.
            switch (theme)
            {
                case TelerikTheme.Office_Black:
                    r = 240;
                    g = 240;
                    b = 240;
                    break;
                case TelerikTheme.Office_Blue:
                    r = 230;
                    g = 240;
                    b = 251;
                    break;
                case TelerikTheme.Office_Silver:
                    r = 232;
                    g = 235;
                    b = 245;
                    break;
                case TelerikTheme.Summer:
                    r = 241;
                    g = 242;
                    b = 242;
                    break;
                case TelerikTheme.Transparent:
                    r = 168;
                    g = 168;
                    b = 168;
                    break;
                case TelerikTheme.Vista:
                    r = 224;
                    g = 241;
                    b = 249;
                    break;
                // Windows7 gets the same colour as Office_Blue.
                case TelerikTheme.Windows7:
                    r = 230;
                    g = 240;
                    b = 251;
                    break;
                case TelerikTheme.Expression_Dark:
                    r = 98;
                    g = 98;
                    b = 98;
                    break;
            }

            // Example: Vista yields alpha 255, red 224, green 241, blue 249.
            return Color.FromArgb(a, r, g, b);
        }
    }
}
