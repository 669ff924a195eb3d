// Stand-in for Microsoft's RibbonControlsLibrary: RibbonCommand and RibbonButton.
using System.Windows.Controls;
using System.Windows.Input;

namespace Microsoft.Windows.Controls.Ribbon
{
    /// <summary>A RoutedUICommand, so it can be the Command of a CommandBinding; the texts are only carried.</summary>
    public class RibbonCommand : RoutedUICommand
    {
        public string LabelTitle { get; set; }
        public string ToolTipTitle { get; set; }
        public string ToolTipDescription { get; set; }
    }

    public class RibbonButton : Button
    {
    }
}
