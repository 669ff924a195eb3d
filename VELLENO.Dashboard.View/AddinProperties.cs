using VELLENO.Dashboard.Structs.Chart;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.DataFilter;

namespace VELLENO.Dashboard.View
{
    /// <summary>
    /// What an add-in element of the board file holds besides its settings.
    /// </summary>
    internal class AddinProperties
    {
        public ChartProperties ChartProperties { get; set; }
        public FilterProperties FilterProperties { get; set; }
        public ConnectionInfo ConnectionInfo { get; set; }
    }
}
