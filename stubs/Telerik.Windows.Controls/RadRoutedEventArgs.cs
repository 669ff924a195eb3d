// Stand-in for Telerik UI for WPF's routed and selection event argument types.
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadRoutedEventArgs : RoutedEventArgs
    {
    }

    /// <summary>Nothing raises it in the stand-in; the constructor is there because the base class has no parameterless one.</summary>
    public class RadSelectionChangedEventArgs : SelectionChangedEventArgs
    {
        public RadSelectionChangedEventArgs(RoutedEvent id, IList removedItems, IList addedItems) : base(id, removedItems, addedItems) { }
    }

    public delegate void RadSelectionChangedEventHandler(object sender, RadSelectionChangedEventArgs e);
}
