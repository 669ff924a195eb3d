// Stand-in for Telerik UI for WPF's RadColorPicker and RadColorSelector.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    public class RadColorPicker : Control
    {
        private Color selectedColor;

        /// <summary>Kept exactly as set, so SelectedColor.ToString() ("#AARRGGBB") parses back to the same colour.</summary>
        public Color SelectedColor
        {
            get { return selectedColor; }
            set
            {
                if (selectedColor == value)
                    return;
                selectedColor = value;
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Visibility NoColorVisibility { get; set; }

        public event EventHandler SelectedColorChanged;
    }

    public class RadColorSelector : Control
    {
        public Visibility StandardPaletteVisibility { get; set; }
        public Visibility HeaderPaletteVisibility { get; set; }
        public Visibility NoColorVisibility { get; set; }

        public event EventHandler SelectedColorChanged;
    }
}
