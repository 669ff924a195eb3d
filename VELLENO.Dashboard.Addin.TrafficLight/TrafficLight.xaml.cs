/*
 * A user control that fills its two caption labels with translated text when it is built. It also
 * exposes a PickedColorsAndThresholds instance as a notifying property. Replacing the instance
 * raises PropertyChanged here, while changes to that instance's own members raise events only on
 * the inner object.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using VELLENO.Dashboard.Addin.TrafficLight.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Addin.TrafficLight
{
    /// <summary>
    /// Interaction logic for TrafficLight.xaml
    /// </summary>
    public partial class TrafficLight : UserControl, INotifyPropertyChanged
    {

        /// <summary>
        /// Starts with WPF's predefined Green, Yellow and Red colours, so the property is never
        /// null before a caller assigns one.
        /// </summary>
        private PickedColorsAndThresholds _pickedColorsAndThresholds = new PickedColorsAndThresholds(Colors.Green, Colors.Yellow, Colors.Red, "Test1 ", "Test2 ", "Test3 ", "Test4");
        public PickedColorsAndThresholds myPickedColorsAndThresholds { get { return _pickedColorsAndThresholds; } set { _pickedColorsAndThresholds = value; OnPropertyChanged("myPickedColorsAndThresholds"); } }

        public TrafficLight(TranslationSupport ts, TrafficLightSection sec)
        {
            // Must run before the label lines, because it creates lblThresholds and lblActualValue
            // from the XAML.
            InitializeComponent();
            // Each caption is looked up by section name and key, and a colon is then appended.
            lblThresholds.Content = ts.Get(sec.SectionName, sec.Keys.Categories.Thresholds) + ":";
            lblActualValue.Content = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFieldsKeys.ActualValue) + ":";
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
