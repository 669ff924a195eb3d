// Stand-in for Telerik UI for WPF's gauges: RadGauge and the linear, radial and numeric gauge parts.
using System.Windows.Controls;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    /// <summary>Root of a gauge; the target of StyleManager.SetTheme.</summary>
    public class RadGauge : ContentControl
    {
    }
}

namespace Telerik.Windows.Controls.Gauges
{
    /// <summary>
    /// These gauge parts draw nothing, and their scale, range and indicator values are only stored.
    /// Telerik's gauges render the scale and move bars, needles and numeric indicators to their
    /// Value.
    /// </summary>
    public class LinearGauge : ContentControl
    {
    }

    public class RadialGauge : ContentControl
    {
    }

    public class LinearScale : ItemsControl
    {
        public double Min { get; set; }
        public double Max { get; set; }
        public double MajorTickStep { get; set; }
    }

    public class RadialScale : ItemsControl
    {
        public double Min { get; set; }
        public double Max { get; set; }
        public double MajorTickStep { get; set; }
    }

    public class NumericScale : ItemsControl
    {
        public double Min { get; set; }
        public double Max { get; set; }
    }

    /// <summary>Holds the ranges in the order they were added.</summary>
    public class RangeList : ItemsControl
    {
    }

    public class IndicatorList : ItemsControl
    {
    }

    public class LinearBar : Control
    {
        public double Value { get; set; }
    }

    public class NumericIndicator : Control
    {
        public double Value { get; set; }
    }

    public class Needle : Control
    {
        public double Value { get; set; }
    }

    public enum ScaleObjectLocation
    {
        Right
    }

    public class LinearRange : Control
    {
        public double Min { get; set; }
        public double Max { get; set; }
        public double StartWidth { get; set; }
        public double EndWidth { get; set; }
        public Brush TickBackground { get; set; }
        public Brush LabelForeground { get; set; }
        public Brush IndicatorBackground { get; set; }
        public ScaleObjectLocation Location { get; set; }
    }

    public class RadialRange : Control
    {
        public double Min { get; set; }
        public double Max { get; set; }
        public double StartWidth { get; set; }
        public double EndWidth { get; set; }
        public Brush TickBackground { get; set; }
        public Brush LabelForeground { get; set; }
        public Brush IndicatorBackground { get; set; }
    }
}
