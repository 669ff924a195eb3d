/*
 * Displays a value as a bar on a linear scale, with colored bands drawn beside the scale.
 * Property-change notifications are copied onto the XAML elements bar, scale, radGauge and
 * scaleDimensionLabel. Bands are kept in rangeList. The constructor adds four placeholder bands so
 * that ChangeRange can later update them by index, while ClearRanges and AddRange rebuild the list
 * from scratch.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using VELLENO.SelvoTix.MLS;
using VELLENO.Dashboard.Contracts.Presentable;
using Telerik.Windows.Controls.Gauges;

namespace VELLENO.Dashboard.Addin.Gauge.Gallery.LinearScale
{
    public partial class SimpleLinearGauge : GaugeControl
    {
        public SimpleLinearGauge()
        {
            InitializeComponent();
            // The four ranges that the presenter's ChangeRange calls set.
            for (int i = 0; i < 4; i++)
                AddRange(0, 1, System.Windows.Media.Colors.Transparent);
        }
              
        /// <summary>
        /// Each matched name copies the current property value onto its XAML element, and names
        /// that match nothing are ignored here. Every name, matched or not, still reaches the base
        /// handler afterwards.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == "Value")
            {
                this.bar.Value = this.Value;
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
        /// This also removes the four placeholders, so a ChangeRange call that comes after it fails
        /// until items are added again.
        /// </summary>
        internal override void ClearRanges()
        {
            this.rangeList.Items.Clear();
        }

        internal override void AddRange(double rangeStartAt, double rangeEndAt, System.Windows.Media.Color rangeColor)
        {
            // A zero-width band, where start equals end, adds no item, so the list can end up with
            // fewer entries than AddRange calls and later indices shift down. The constructor's 0
            // to 1 placeholders pass this check.
            if (rangeStartAt != rangeEndAt)
            {
                LinearRange range = new LinearRange();
                range.Min = rangeStartAt;
                range.Max = rangeEndAt;
                // Equal start and end widths give a band of even thickness along its length.
                range.StartWidth = 0.04;
                range.EndWidth = 0.04;
                range.Location = ScaleObjectLocation.Right;
                range.Background = new System.Windows.Media.SolidColorBrush(rangeColor);
                range.TickBackground = new System.Windows.Media.SolidColorBrush(rangeColor);
                range.LabelForeground = new System.Windows.Media.SolidColorBrush(rangeColor);
                range.IndicatorBackground = new System.Windows.Media.SolidColorBrush(rangeColor);

                this.rangeList.Items.Add(range);
            }
        }

        internal override void ChangeRange(int idx, double rangeStartAt, double rangeEndAt, System.Windows.Media.Color rangeColor)
        {
            // idx must point at an existing LinearRange in rangeList. Unlike AddRange, equal start
            // and end values are applied exactly as given.
            LinearRange range = (LinearRange)(this.rangeList.Items[idx]);
            // The band is first reset to 0 to 1, and then Max is set before Min. For a new band of
            // 5 to 10 this runs 0..1, then 0..10, then 5..10, so Min never rises above Max along
            // the way.
            range.Min = 0;
            range.Max = 1;
            range.Max = rangeEndAt;
            range.Min = rangeStartAt;
            // A new brush is made for each of the four color properties, so the band, its ticks,
            // its labels and its indicator all take the new color.
            range.Background = new System.Windows.Media.SolidColorBrush(rangeColor);
            range.TickBackground = new System.Windows.Media.SolidColorBrush(rangeColor);
            range.LabelForeground = new System.Windows.Media.SolidColorBrush(rangeColor);
            range.IndicatorBackground = new System.Windows.Media.SolidColorBrush(rangeColor);
        }

    }
}
