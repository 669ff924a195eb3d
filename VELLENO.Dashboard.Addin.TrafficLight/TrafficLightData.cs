/*
 * Carries one traffic-light state for binding, and setting State notifies listeners under the name
 * "State".
 */
using System.ComponentModel;

namespace VELLENO.Dashboard.Addin.TrafficLight
{
    public class TrafficLightData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private States _state;
        public States State
        {
            get
            {
                return _state;
            }
            set
            {
                // There is no equality check, so assigning the current state again still raises
                // PropertyChanged.
                this._state = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("State"));
            }
        }

        /// <summary>
        /// An enum field defaults to its first member, so a new instance starts as GREEN, not OFF.
        /// </summary>
        public enum States { GREEN, YELLOW, RED, OFF }
    }
}
