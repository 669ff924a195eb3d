// Stand-in for Telerik UI for WPF's busy indicator, theming hook and data filter control.
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadBusyIndicator : ContentControl
    {
        /// <summary>
        /// Here it is only stored. In Telerik, true shows the busy animation over the content and
        /// false hides it.
        /// </summary>
        public bool IsBusy { get; set; }
    }

    /// <summary>A theme is only a marker in the stand-in: nothing is restyled.</summary>
    public class Theme
    {
    }

    public class Office_BlackTheme : Theme { }
    public class Office_BlueTheme : Theme { }
    public class Office_SilverTheme : Theme { }
    public class SummerTheme : Theme { }
    public class VistaTheme : Theme { }
    public class Windows7Theme : Theme { }
    public class TransparentTheme : Theme { }
    public class Expression_DarkTheme : Theme { }

    public static class StyleManager
    {
        public static readonly DependencyProperty ThemeProperty =
            DependencyProperty.RegisterAttached("Theme", typeof(Theme), typeof(StyleManager), new PropertyMetadata(null));

        public static void SetTheme(DependencyObject element, Theme value) { element.SetValue(ThemeProperty, value); }
    }

    public class RadDataFilter : Control
    {
        private readonly CompositeFilterDescriptorCollection filterDescriptors = new CompositeFilterDescriptorCollection();

        public CompositeFilterDescriptorCollection FilterDescriptors { get { return filterDescriptors; } }
    }
}
