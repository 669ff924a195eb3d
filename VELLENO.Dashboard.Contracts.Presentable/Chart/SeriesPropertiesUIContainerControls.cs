/*
 * Keeps a series index together with that series' SeriesPropertiesUI and SeriesExtraPropertiesUI;
 * any code in the same assembly can set all three freely.
 */
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Contracts.Presentable.Chart
{
    internal class SeriesPropertiesUIContainerControls
    {
        internal int SeriesIndex { get; set; }
        internal SeriesPropertiesUI SeriesPropertiesUI { get; set; }
        internal SeriesExtraPropertiesUI SeriesExtraPropertiesUI { get; set; }
    }
}
