/*
 * Event arguments that carry the chosen FontProperties, the controls depending on them and an
 * identifier string; the first two are set only by the constructor, while Identifier stays
 * writable.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

namespace VELLENO.Dashboard.Controls.FontPicker
{
    public class FontPickerReturnArgs : System.EventArgs 
    {
        public FontProperties FontProps { get; private set; }
        public List<Control> DependentControls { get; private set; }
        public string Identifier { get; set; }

        public FontPickerReturnArgs(FontProperties fontProps, List<Control> dependentControls, string identifier)
        {
            FontProps = fontProps;
            DependentControls = dependentControls;
            Identifier = identifier;
        }
    }
}
