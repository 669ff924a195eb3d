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
        private DoubleAnimation _timerAnimation;

        public RefreshTimer()
        {
            InitializeComponent();
            // A name inside the resources gets no field, so the animation is taken from its storyboard.
            _timerAnimation = (DoubleAnimation)((Storyboard)Resources["TimerStory"]).Children[0];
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
