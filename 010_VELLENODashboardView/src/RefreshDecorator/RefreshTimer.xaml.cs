using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace VELLENO.Dashboard.View.RefreshDecorator
{
    /// <summary>
    /// Interaction logic for RefreshTimer.xaml
    /// </summary>
    public partial class RefreshTimer
    {
        private Double? _from;

        public RefreshTimer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets both the bar's start value and the countdown length in seconds.
        /// </summary>
        public Double? From
        {
            get
            {
                return _from;
            }
            set
            {
                _timerAnimation.From = value;
                // Must not be null; 30 runs the bar from 30 to 0 over 30 seconds.
                var numOfSecs = value.Value;
                var timeSpan = TimeSpan.FromSeconds(numOfSecs);
                _timerAnimation.Duration = new Duration(timeSpan);
                _from = _timerAnimation.From;
            }
        }
    }
}
