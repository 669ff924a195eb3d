using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls;

namespace VELLENO.Dashboard.Addin.Gauge
{
    public class GaugeControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GaugeControl"/> class.
        /// </summary>
        public GaugeControl()
        {
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [Description("Occurs when a property value changes.")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [Description("Gets or sets the value.")]
        public Double Value
        {
            get { return _value; }
            set
            {
                _value = value;
                // Raised on every assignment, even when the value is unchanged, so listeners may
                // see repeats. The string must match the property name exactly, or name-based
                // listeners miss the change.
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Gets or sets the scale label.
        /// </summary>
        [Description("Gets or sets the scale label.")]
        public String ScaleDimensionLabel
        {
            get { return _scaleDimensionLabel; }
            set
            {
                _scaleDimensionLabel = value;
                OnPropertyChanged("ScaleDimensionLabel");
            }
        }

        /// <summary>
        /// Gets or sets the min value of scale.
        /// </summary>
        [Description("Gets or sets the min value of scale.")]
        public Double ScaleMin
        {
            get { return _scaleMin; }
            set
            {
                // Nothing here checks it against ScaleMax or ScaleStep, so the caller must keep
                // min below max.
                _scaleMin = value;
                OnPropertyChanged("ScaleMin");
            }
        }

        /// <summary>
        /// Gets or sets the max value of scale.
        /// </summary>
        [Description("Gets or sets the max value of scale.")]
        public Double ScaleMax
        {
            get { return _scaleMax; }
            set
            {
                _scaleMax = value;
                OnPropertyChanged("ScaleMax");
            }
        }

        /// <summary>
        /// Gets or sets the max value of scale step.
        /// </summary>
        [Description("Gets or sets the max value of scale step.")]
        public Double ScaleStep
        {
            get { return _scaleStep; }
            set
            {
                _scaleStep = value;
                OnPropertyChanged("ScaleStep");
            }
        }

        /// <summary>
        /// Gets or sets the Thelerik theme.
        /// </summary>
        [Description("Gets or sets the Thelerik theme.")]
        public Theme Theme
        {
            get { return _theme; }
            set
            {
                _theme = value;
                OnPropertyChanged("Theme");
            }
        }

        /// <summary>
        /// Fires the property changed event.
        /// </summary>
        [Description("Fires the property changed event.")]
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the new value is stored without notice. Overrides must call this
            // base to keep the event firing.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Does nothing in the base class. Meters that draw coloured bands override it, so on a
        /// plain GaugeControl the call leaves the display unchanged.
        /// </summary>
        internal virtual void AddRange(double rangeStartAt, double rangeEndAt, Color rangeColor)
        {
        }

        internal virtual void ClearRanges()
        {
        }

        /// <summary>
        /// idx is not checked here. Its meaning and valid range are set by the overriding meter.
        /// </summary>
        internal virtual void ChangeRange(int idx, double rangeStartAt, double rangeEndAt, Color rangeColor)
        {
        }


        Double _value;
        String _scaleDimensionLabel;
        Double _scaleMin;
        Double _scaleMax;
        Double _scaleStep;
        Theme _theme;
    }
}
