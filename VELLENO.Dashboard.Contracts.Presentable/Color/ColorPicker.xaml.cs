/*
 * Code-behind for a user control that switches parts of the selector element on and off from
 * checkboxes. Each checkbox's content text picks which visibility property of selector to change:
 * checking sets it to Visible and unchecking sets it to Collapsed. Both handlers use the same
 * text-to-property mapping, so the two switch statements must be kept in step.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace VELLENO.Dashboard.Contracts.Presentable.Color
{
    public partial class ColorPicker : UserControl
    {
        public ColorPicker()
        {
            InitializeComponent();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Returns early when selector is not yet set, so a Checked event raised before then
            // changes nothing.
            if (selector == null) return;

            CheckBox _chkBox = sender as CheckBox;
            String name = _chkBox.Content.ToString();
            // The checkbox's display text is the key, so renaming a checkbox's content changes
            // which property it controls; for example, content "HeaderPaletteVisibility" shows the
            // header palette.
            switch (name)
            {
                case "StandardPaletteVisibility":
                    selector.StandardPaletteVisibility = System.Windows.Visibility.Visible;
                    break;
                case "HeaderPaletteVisibility":
                    selector.HeaderPaletteVisibility = System.Windows.Visibility.Visible;
                    break;
                case "ShowEmptyColor":
                    selector.NoColorVisibility = System.Windows.Visibility.Visible;
                    break;
                // Any unmatched content text falls through to the no-color option, the same as
                // "ShowEmptyColor".
                default:
                    selector.NoColorVisibility = System.Windows.Visibility.Visible;
                    break;
            }
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox _chkBox = sender as CheckBox;
            String name = _chkBox.Content.ToString();
            switch (name)
            {
                case "StandardPaletteVisibility":
                    selector.StandardPaletteVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "HeaderPaletteVisibility":
                    selector.HeaderPaletteVisibility = System.Windows.Visibility.Collapsed;
                    break;
                case "ShowEmptyColor":
                    selector.NoColorVisibility = System.Windows.Visibility.Collapsed;
                    break;
                default:
                    selector.NoColorVisibility = System.Windows.Visibility.Collapsed;
                    break;
            }
        }

        private void selector_SelectedColorChanged(object sender, EventArgs e)
        {
        }
    }
}
