/*
 * Implements ICommand so executing with a RadPane parameter shows message boxes, and constructing
 * any instance also replaces the shared static MaxMeCommand.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace VELLENO.Dashboard.Windows
{
    public class CustomCommands : ICommand
    {
        static RoutedCommand _maxme;
        static EventHandler _CanExecuteChanged;
        /// <summary>
        /// Null until the first instance is constructed; each later construction swaps in a new
        /// RoutedCommand.
        /// </summary>
        public static RoutedCommand MaxMeCommand
        {
            get { return _maxme; }
            private set { _maxme = value; }
        }
        /// <summary>
        /// The empty delegate keeps the handler list non-null before anything subscribes.
        /// </summary>
        EventHandler _canExecuteChangedHandlers = delegate(object a, EventArgs b) {};
        public CustomCommands()
        {
            CustomCommands.MaxMeCommand = new RoutedCommand();
        }
        private void ExecutedCustomCommand(RadPane pane)
        {

            (pane.Title).ToString();
            MessageBox.Show("Custom Command Executed");

        }

        public bool CanExecute(object parameter)
        {
            // Always true, so bound controls are never disabled.
            return true;
        }
        /// <summary>
        /// Implement the CanExecuteChanged handler
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { _canExecuteChangedHandlers += value; }
            remove { _canExecuteChangedHandlers -= value; }
        }
        /// <summary>
        /// Implement the Execute method
        /// </summary>
        public void Execute(object parameter)
        {
            // A parameter that is not a RadPane makes this cast throw before either message box
            // shows.
            ExecutedCustomCommand((RadPane)parameter);
            MessageBox.Show("test");
        }
    }
}
