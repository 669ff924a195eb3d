/*
 * Base user control for settings views, with two virtual hooks for saving user changes and
 * applying a theme's background; both do nothing unless a subclass overrides them.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Data.PropertyGrid;
using VELLENO.Dashboard.Helpers;
using static VELLENO.Dashboard.Structs.Chart.StyleSettings;
using Telerik.Windows.Controls;
using Telerik.Windows.Media.Imaging;

namespace VELLENO.Dashboard.Windows
{
    public class SettingsUC : UserControl
    {
        public virtual void SaveUserChanges()
        {
        }

        public virtual void UpdateBackgroundColor(TelerikTheme theme)
        {            
        }
    }
}
