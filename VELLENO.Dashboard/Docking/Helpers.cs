/*
 * Configures a docking pane so the user cannot pin it and no context menu template is applied; the
 * passed pane is changed in place.
 */
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;
using System.Windows.Controls;
using System.Windows;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Media.Imaging;
using Telerik.Charting.Styles;
using Telerik.Charting;
using VELLENO.Dashboard.FactoryView;
using VELLENO.Dashboard.Windows;

namespace VELLENO.Dashboard.Docking
{
    static class Helpers
    {
        public static void SetPaneProperties(RadPane pane)
        {
            pane.CanUserPin = false;
            pane.ContextMenuTemplate = null;
        }

    }
}
