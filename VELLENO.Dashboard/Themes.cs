using System.Windows.Controls;
using Telerik.Windows.Controls;
using VELLENO.Dashboard.Contracts.Presentable.Helpers;
using static VELLENO.Dashboard.Structs.Chart.StyleSettings;

namespace VELLENO.Dashboard
{
    /// <summary>
    /// Applies a theme chosen for the board to one of its Telerik controls.
    /// </summary>
    internal static class Themes
    {
        internal static void SetTheme(Control control, TelerikTheme theme)
        {
            StyleManager.SetTheme(control, ThemeConverter.Convert(theme));
        }
    }
}
