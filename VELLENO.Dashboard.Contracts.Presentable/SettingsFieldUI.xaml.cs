/*
 * Code-behind for a WPF user control whose constructor loads the layout defined in its XAML.
 */
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using Telerik.Windows.Data;
using Telerik.Windows.Controls;
using VELLENO.Dashboard.Structs;

namespace VELLENO.Dashboard.Contracts.Presentable
{
    public partial class SettingsFieldUI : UserControl
    {
        public SettingsFieldUI()
        {
            // This must run before any named XAML element is used, or those elements are still
            // null.
            InitializeComponent();
        }
    }
}
