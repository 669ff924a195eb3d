/*
 * Holds the two axis UI controls, BothUI and MappingsUI, in one object so they can be passed
 * around together; it has no logic of its own.
 */
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.DataFilter;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Contracts.Presentable.Chart
{
    internal class AxisYUIContainerControls
    {
        internal AxisBothPropertiesUI BothUI { get; set; }
        internal AxisMappingsUI MappingsUI { get; set; }
    }
}
