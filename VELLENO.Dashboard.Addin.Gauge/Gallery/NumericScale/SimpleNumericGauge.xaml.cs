/*
 * Displays a value as a numeric readout with a scale and a unit label, copying property-change
 * notifications onto its XAML elements.
 */
using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Controls;
using VELLENO.SelvoTix.MLS;
using VELLENO.Dashboard.Contracts.Presentable;
using Telerik.Windows.Controls.Gauges;

namespace VELLENO.Dashboard.Addin.Gauge.Gallery.NumericScale
{
    public partial class SimpleNumericGauge : GaugeControl
    {
        public SimpleNumericGauge()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Only Value, Theme, ScaleMin, ScaleMax and ScaleDimensionLabel are copied across.
        /// ScaleStep is not handled here, and this gauge adds no ranges. Every name still reaches
        /// the base handler after the copy.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == "Value")
            {
                this.numericIndicator.Value = this.Value;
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

            if (propertyName == "ScaleDimensionLabel")
            {
                this.scaleDimensionLabel.Text = this.ScaleDimensionLabel;
            }

            base.OnPropertyChanged(propertyName);
        }     
    }
}
