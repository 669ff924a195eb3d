/*
 * Lists the installed font families, sorted by name, in a combo box. Each selection is rebuilt as
 * a FontFamily, stored in FontChooserSelected and passed to SelectedFontFamilyDelegate, while the
 * box's own font stays DisplayFontFamily.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VELLENO.Dashboard.Controls.FontPicker
{
    public delegate void SelectedFontFamily(FontFamily FontFamilyItem);

    /// <summary>
    /// This Usercontrol is for setiing the FontFamily of the Text for the Frame
    /// This consits of the Combobox with all the FontFamilies Installed on 
    /// the system.
    /// </summary>
    public partial class FontFamilyPicker : System.Windows.Controls.UserControl
    {
        #region Global Variable Declartaion
        private FontFamily ff = new FontFamily("Arial");
        public FontFamily FontChooserSelected{get;set;}
        public FontFamily DisplayFontFamily
        {
            get { return ff; }
            set { FontChooser.FontFamily = value; ff = value; }
        }

        /// <summary>
        /// The empty default lets FontChooser_SelectionChanged invoke it when nothing has
        /// subscribed.
        /// </summary>
        public SelectedFontFamily SelectedFontFamilyDelegate = delegate(FontFamily e) { };
        #endregion
        public FontFamilyPicker()
        {
            InitializeComponent();
            // Sorted by each family's string form, which is its family name.
            FontChooser.ItemsSource = System.Windows.Media.Fonts.SystemFontFamilies.OrderBy(FontsElement => FontsElement.ToString());
            if (FontChooser.Items.Count > 0)
                FontChooser.SelectedIndex = 0;
        }

        private void FontChooser_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Keeps the box's own font fixed at DisplayFontFamily rather than the selected font.
            FontChooser.FontFamily = DisplayFontFamily;
            // Builds a new FontFamily from the selected item's string instead of handing out the
            // list item itself.
            FontChooserSelected = new FontFamily(FontChooser.SelectedValue.ToString());
            SelectedFontFamilyDelegate(FontChooserSelected);
        }
    }
}
