/*
 * Maps a theme value from the settings to a new Telerik theme object on each call; seven values
 * have their own theme, and every other value falls to Office_Black.
 */
using Telerik.Windows.Controls;
using static VELLENO.Dashboard.Structs.Chart.StyleSettings;

namespace VELLENO.Dashboard.Contracts.Presentable.Helpers
{
    /// <summary>
    /// Gives the Telerik theme for a theme chosen in the settings.
    /// </summary>
    public static class ThemeConverter
    {
        public static Theme Convert(TelerikTheme theme)
        {
            switch (theme)
            {
                case TelerikTheme.Office_Blue: return new Office_BlueTheme();
                case TelerikTheme.Office_Silver: return new Office_SilverTheme();
                case TelerikTheme.Summer: return new SummerTheme();
                case TelerikTheme.Vista: return new VistaTheme();
                case TelerikTheme.Windows7: return new Windows7Theme();
                case TelerikTheme.Transparent: return new TransparentTheme();
                case TelerikTheme.Expression_Dark: return new Expression_DarkTheme();
                // Reached by any value not listed above, so an unexpected setting still yields a
                // usable theme.
                default: return new Office_BlackTheme();
            }
        }
    }
}
