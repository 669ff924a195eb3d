/*
 * Displays a value with a needle on a radial scale, with colored bands along the arc.
 * Property-change notifications are copied onto radInd1Needle, scale, radGauge and
 * scaleDimensionLabel. Bands are kept in rangeList. Four placeholders are added at construction so
 * that ChangeRange can update them by index, while ClearRanges and AddRange rebuild the list.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using VELLENO.SelvoTix.MLS;
using VELLENO.Dashboard.Contracts.Presentable;
using Telerik.Windows.Controls.Gauges;

namespace VELLENO.Dashboard.Addin.Gauge.Gallery.RadialScale
{
    public partial class SimpleRadialGauge : GaugeControl
    {
        public SimpleRadialGauge()
        {
            InitializeComponent();
            // The four ranges that the presenter's ChangeRange calls set.
            for (int i = 0; i < 4; i++)
                AddRange(0, 1, System.Windows.Media.Colors.Transparent);
        }

        /// <summary>
        /// Matched names copy their value onto the named XAML element, and every name is still
        /// passed to the base handler at the end.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == "Value")
            {
                this.radInd1Needle.Value = this.Value;
            }

            if (propertyName == "Theme")
            {
                StyleManager.SetTheme(this.radGauge, this.Theme);
            }
            if (propertyName == "ScaleMin")
            {
                this.scale.Min = this.ScaleMin;
            }
            if (propertyName == "ScaleMax")
            {
                this.scale.Max = this.ScaleMax;
            }
            if (propertyName == "ScaleStep")
            {
                this.scale.MajorTickStep = this.ScaleStep;
            }
            if (propertyName == "ScaleDimensionLabel")
            {
                this.scaleDimensionLabel.Text = this.ScaleDimensionLabel;
            }
            
            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// This removes the placeholders as well, so ChangeRange fails after this call until new
        /// items are added.
        /// </summary>
        internal override void ClearRanges()
        {
            this.rangeList.Items.Clear();
        }

        internal override void AddRange(double rangeStartAt, double rangeEndAt, System.Windows.Media.Color rangeColor)
        {
            // When start equals end, no band is added, which shifts the indices of any bands added
            // after it.
            if (rangeStartAt != rangeEndAt)
            {
                RadialRange range = new RadialRange();
                range.Min = rangeStartAt;
                range.Max = rangeEndAt;
                // These widths match at both ends, so the band has the same thickness all along
                // the arc. Unlike the linear gauge, no Location is set here.
                range.StartWidth = 0.05;
                range.EndWidth = 0.05;
                range.Background = new System.Windows.Media.SolidColorBrush(rangeColor);
                range.TickBackground = new System.Windows.Media.SolidColorBrush(rangeColor);
                range.LabelForeground = new System.Windows.Media.SolidColorBrush(rangeColor);
                range.IndicatorBackground = new System.Windows.Media.SolidColorBrush(rangeColor);

                this.rangeList.Items.Add(range);
            }
        }

        internal override void ChangeRange(int idx, double rangeStartAt, double rangeEndAt, System.Windows.Media.Color rangeColor)
        {
            // idx must refer to an existing RadialRange in rangeList. Equal start and end values
            // are applied without the check that AddRange makes.
            RadialRange range = (RadialRange)(this.rangeList.Items[idx]);
            // The band is reset to 0 to 1 first, and then Max is set before Min. For a new band of
            // 5 to 10 the steps are 0..1, then 0..10, then 5..10, so Min never exceeds Max.
            range.Min = 0;
            range.Max = 1;
            range.Max = rangeEndAt;
            range.Min = rangeStartAt;
            // A separate new brush is made for each of the band, tick, label and indicator colors.
            range.Background = new System.Windows.Media.SolidColorBrush(rangeColor);
            range.TickBackground = new System.Windows.Media.SolidColorBrush(rangeColor);
            range.LabelForeground = new System.Windows.Media.SolidColorBrush(rangeColor);
            range.IndicatorBackground = new System.Windows.Media.SolidColorBrush(rangeColor);
        }
    }
}
