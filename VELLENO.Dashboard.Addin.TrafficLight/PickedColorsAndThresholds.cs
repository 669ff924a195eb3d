/*
 * Holds a traffic light's three colours, their threshold texts, a current-value text and two
 * row-height strings as bindable state. Every property setter stores the value and then raises
 * PropertyChanged with that property's name, so anything bound to it can refresh. The constructor
 * assigns through these setters, so each argument also raises a notification. No handler can be
 * subscribed yet at that point.
 */
using System.ComponentModel;
using System.Windows.Media;

namespace VELLENO.Dashboard.Addin.TrafficLight
{
    public class PickedColorsAndThresholds : INotifyPropertyChanged
    {
        /// <summary>
        /// In WPF star notation, "1*" and "20*" split the space shared by the rows using them in a
        /// 1:20 ratio, that is 1/21 and 20/21.
        /// </summary>
        private string _2ndRowHeight = "1*";
        private string _3rdRowHeight = "20*";

        /// <summary>
        /// Thresholds and the current value are kept as text, not numbers, and are compared or
        /// parsed nowhere in this class.
        /// </summary>
        private string _greenThreshold = null;
        private string _yellowThreshold = null;
        private string _redThreshold = null;
        private string _currentValue = null;

        private Color _green;
        private Color _yellow;
        private Color _red;

        public Color GREEN { get { return _green; } set { _green = value; OnPropertyChanged("GREEN"); } }
        public Color YELLOW { get { return _yellow; } set { _yellow = value; OnPropertyChanged("YELLOW"); } }
        public Color RED { get { return _red; } set { _red = value; OnPropertyChanged("RED"); } }
        public string GreenThreshold { get { return _greenThreshold; } set { _greenThreshold = value; OnPropertyChanged("GreenThreshold"); } }
        public string YellowThreshold { get { return _yellowThreshold; } set { _yellowThreshold = value; OnPropertyChanged("YellowThreshold"); } }
        public string RedThreshold { get { return _redThreshold; } set { _redThreshold = value; OnPropertyChanged("RedThreshold"); } }
        public string CurrentValue { get { return _currentValue; } set { _currentValue = value; OnPropertyChanged("CurrentValue"); } }
        public string SecondRowHeight { get { return _2ndRowHeight; } set { _2ndRowHeight = value; OnPropertyChanged("SecondRowHeight"); } }
        public string ThirdRowHeight { get { return _3rdRowHeight; } set { _3rdRowHeight = value; OnPropertyChanged("ThirdRowHeight"); } }

        /// <summary>
        /// The row heights are not constructor parameters, so they keep their "1*" and "20*"
        /// defaults until set through their properties.
        /// </summary>
        public PickedColorsAndThresholds(System.Windows.Media.Color green, System.Windows.Media.Color yellow, System.Windows.Media.Color red, string greenThreshold, string yellowThreshold, string redThreshold, string currValue)
        {

            GREEN = green;
            YELLOW = yellow;
            RED = red;
            GreenThreshold = greenThreshold;
            YellowThreshold = yellowThreshold;
            RedThreshold = redThreshold;
            CurrentValue = currValue;
        }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null check means that raising a change with no subscriber does nothing instead of
        /// throwing.
        /// </summary>
        protected void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
