/*
 * Groups the three controls that make up the editor for one X axis: the shared axis settings, the
 * AxisXPropertiesUI control, and the column mappings.
 */
using System.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;
using System.Windows;

namespace VELLENO.Dashboard.Contracts.Presentable.Chart
{
    internal class AxisXUIContainerControls
    {
        internal AxisBothPropertiesUI BothUI { get; set; }
        internal AxisXPropertiesUI XUI { get; set; }
        internal AxisMappingsUI MappingsUI { get; set; }
    }
}
