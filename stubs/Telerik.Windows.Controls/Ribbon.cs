// Stand-in for Telerik UI for WPF's ribbon: RadRibbonWindow, RadRibbonBar and its tabs, groups and buttons.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadRibbonWindow : Window
    {
    }

    public class RadRibbonBar : ItemsControl
    {
        public string Title { get; set; }
        /// <summary>
        /// Setting it here changes nothing on screen and raises no SelectedTabChanged. In Telerik,
        /// the bar shows that tab and raises the event.
        /// </summary>
        public RadRibbonTab SelectedTab { get; set; }
        public QuickAccessToolBar QuickAccessToolBar { get; set; }
        public ApplicationMenu ApplicationMenu { get; set; }

        /// <summary>Handlers get the bar as sender.</summary>
        public event EventHandler<RadRoutedEventArgs> SelectedTabChanged;
    }

    public class RadRibbonTab : HeaderedItemsControl
    {
    }

    public class RadRibbonGroup : HeaderedItemsControl
    {
    }

    public class QuickAccessToolBar : ItemsControl
    {
    }

    public class ApplicationMenu : ItemsControl
    {
    }

    public enum ButtonSize
    {
        Large
    }

    public class RadRibbonButton : Button
    {
        public string Text { get; set; }
    }

    public class RadRibbonSplitButton : Button
    {
        public string Text { get; set; }
        public ButtonSize Size { get; set; }
        public object DropDownContent { get; set; }
    }

    public class RadRibbonDropDownButton : Button
    {
        public string Text { get; set; }
        public object DropDownContent { get; set; }
    }

    public static class ScreenTip
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.RegisterAttached("Title", typeof(string), typeof(ScreenTip), new PropertyMetadata(null));
        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.RegisterAttached("Description", typeof(string), typeof(ScreenTip), new PropertyMetadata(null));

        public static void SetTitle(DependencyObject element, string value) { element.SetValue(TitleProperty, value); }
        public static void SetDescription(DependencyObject element, string value) { element.SetValue(DescriptionProperty, value); }
    }
}
