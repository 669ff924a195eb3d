/*
 * A WPF control that edits one font setting (family, size, bold, italic, underline,
 * strikethrough), held in a single FontProperties object, and converts that object to and from an
 * XElement. Each constructor builds the XAML, wires the size box and the family picker through
 * AddDelegates, and loads a starting state: either Arial or a given FontProperties. It then
 * exposes the child controls through read-only properties. Later edits change the shared
 * FontProperties and then raise SelectedFontChanged with a FontPickerReturnArgs that carries that
 * object.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Xml.Linq;


namespace VELLENO.Dashboard.Controls.FontPicker {
  /// <summary>
  /// Interaktionslogik für FontPicker.xaml
  /// </summary>
  public partial class FontPicker : UserControl {
    /// <summary>
    /// Starts from Arial. The picker's display family, the FontProperties object and the list
    /// selection are all set from one FontFamily instance, so they agree.
    /// </summary>
    public FontPicker() {
      InitializeComponent();
      SP1.Orientation = System.Windows.Controls.Orientation.Vertical;
      AddDelegates();

      //Standardschrift Arial
      fontFamilyPicker1.DisplayFontFamily = new FontFamily("Arial");
      FontProperties = new FontProperties(fontFamilyPicker1.DisplayFontFamily);
      fontFamilyPicker1.FontChooser.SelectedItem = FontProperties.MyFontFamily;
      
      MakeControlsPublic();
    }

    /// <summary>
    /// SetFontsProperties keeps the passed object itself, so later edits in the control change the
    /// caller's instance.
    /// </summary>
    public FontPicker(FontProperties StartFontsProperties) {
      InitializeComponent();
      SP1.Orientation = System.Windows.Controls.Orientation.Vertical;
      AddDelegates();

      SetFontsProperties(StartFontsProperties);

      MakeControlsPublic();
    }

    public FontPicker(XElement MyFontsProperties) {
      InitializeComponent();
      SP1.Orientation = System.Windows.Controls.Orientation.Vertical;
      AddDelegates();

      SetFontsProperties(XElemmentToFontsproperties(MyFontsProperties));

      MakeControlsPublic();
    }

    /// <summary>
    /// Starts from Arial, the same setup as the parameterless constructor.
    /// </summary>
    public FontPicker(FontProperties fontsProperties, List<Control> dependentControls, string identifier) {
      InitializeComponent();
      SP1.Orientation = System.Windows.Controls.Orientation.Vertical;
      AddDelegates();

      //Standardschrift Arial
      fontFamilyPicker1.DisplayFontFamily = new FontFamily("Arial");
      FontProperties = new FontProperties(fontFamilyPicker1.DisplayFontFamily);
      fontFamilyPicker1.FontChooser.SelectedItem = FontProperties.MyFontFamily;

      MakeControlsPublic();
    }

    /// <summary>
    /// Usable after construction too, but toggles are only switched on here, never off. Loading
    /// plain settings after bold ones leaves Weight checked.
    /// </summary>
    public void SetFontsProperties(FontProperties StartFontsProperties) {
      FontProperties = StartFontsProperties;

      fontFamilyPicker1.DisplayFontFamily = StartFontsProperties.MyFontFamily;

      fontFamilyPicker1.FontChooser.SelectedItem = StartFontsProperties.MyFontFamily;

      // The size is set both as the selected item and as the text, so the editable box shows it
      // even when it is not a list entry.
      MyFontSize.SelectedItem = StartFontsProperties.MySize.ToString();
      MyFontSize.Text = StartFontsProperties.MySize.ToString();

      if (StartFontsProperties.MyFontWeight != FontWeights.Normal) { Weight.IsChecked = true; }

      if (StartFontsProperties.MyFontStyle != FontStyles.Normal) { Styles.IsChecked = true; }

      // Decorations are matched by the name of their Location, e.g. "Underline". Any other
      // location is ignored.
      foreach (TextDecoration DecorationItem in StartFontsProperties.MyTextDecoration) {
        if (DecorationItem.Location.ToString() == "Underline") { Underline.IsChecked = true; }
        if (DecorationItem.Location.ToString() == "Strikethrough") { Strikeout.IsChecked = true; }
      }
    }

    /// <summary>
    /// Must run after InitializeComponent, or every exposed property would be null.
    /// </summary>
    private void MakeControlsPublic() {
      this.panel = SP1;
      this.FontFamilyPicker = fontFamilyPicker1;
      this.TBWeight = Weight;
      this.TBStyle = Styles;
      this.TBUnderline = Underline;
      this.TBStrikeout = Strikeout;
      this.CBTextFont = MyFontSize;
    }

    //
    // Summary:
    //     Occurs when the selected font properties change.
    public event EventHandler SelectedFontChanged;

    /// <summary>
    /// Guards against Loaded firing again (e.g. when re-added to the visual tree), which would
    /// attach a second TextChanged handler and double every event.
    /// </summary>
    private bool sizeTextChangedHooked;

    private void AddDelegates() {
      MyFontSize.Loaded += delegate (object sender, RoutedEventArgs args) {
        // The editable text box exists only once the ComboBox template is applied, so it is looked
        // up on Loaded rather than in the constructor, and hooked on the first Loaded only.
        TextBox editableTextBox = MyFontSize.Template.FindName("PART_EditableTextBox", MyFontSize) as TextBox;
        if (editableTextBox != null && !sizeTextChangedHooked) {
          sizeTextChangedHooked = true;
          editableTextBox.TextChanged += delegate (object textSender, TextChangedEventArgs textArgs) {
            this.MyFontSize_TextChange(MyFontSize.Text);
          };
        }
      };
      // The family picker reports a new family through this delegate, which feeds
      // CatchInnerDelegate.
      fontFamilyPicker1.SelectedFontFamilyDelegate += new SelectedFontFamily(CatchInnerDelegate);
    }

    /// <summary>
    /// Element names must match those XElemmentToFontsproperties reads. Decorations become child
    /// elements named by location, e.g. underline only gives
    /// &lt;TextDecoration&gt;&lt;Underline&gt;true&lt;/Underline&gt;&lt;/TextDecoration&gt;.
    /// </summary>
    public XElement FontPropertiesToXElement(FontProperties MyFontsProperties) {
      XElement ReturnXEElement = new XElement("FontProperties");

      ReturnXEElement.Add(new XElement("FontFamiliy", MyFontsProperties.MyFontFamily.ToString()));
      ReturnXEElement.Add(new XElement("FontSize", MyFontsProperties.MySize.ToString()));
      ReturnXEElement.Add(new XElement("FontStyle", MyFontsProperties.MyFontStyle.ToString()));
      ReturnXEElement.Add(new XElement("FontWeight", MyFontsProperties.MyFontWeight.ToString()));

      XElement DecoElement = new XElement("TextDecoration");
      foreach (TextDecoration TDeco in MyFontsProperties.MyTextDecoration) {
        DecoElement.Add(new XElement(TDeco.Location.ToString(), true));
      }
      ReturnXEElement.Add(DecoElement);

      return ReturnXEElement;
    }

    /// <summary>
    /// Starts from an Arial default and overwrites only the elements present. Unknown names are
    /// skipped, and without a TextDecoration element TextDeco is not called.
    /// </summary>
    public FontProperties XElemmentToFontsproperties(XElement xmlElement) {
      FontProperties returnproperties = new FontProperties(new FontFamily("Arial"));
      foreach (XElement Items in xmlElement.Elements()) {
        switch (Items.Name.ToString()) {
          case "FontFamiliy": returnproperties.MyFontFamily = new FontFamily(Items.Value); break;
          case "FontSize": returnproperties.MySize = Convert.ToDouble(Items.Value); break;
          case "FontStyle":
            // Any style text other than "Italic" falls back to Normal.
            if (Items.Value == "Italic") returnproperties.MyFontStyle = FontStyles.Italic;
            else returnproperties.MyFontStyle = FontStyles.Normal;
            break;
          case "FontWeight":
            // Any weight other than "Bold", e.g. "SemiBold", becomes Normal.
            if (Items.Value == "Bold") returnproperties.MyFontWeight = FontWeights.Bold;
            else returnproperties.MyFontWeight = FontWeights.Normal;
            break;
          case "TextDecoration":
            bool boolUnderline = false;
            bool boolStrikeout = false;
            foreach (XElement Attrib in Items.Elements()) {
              switch (Attrib.Name.ToString()) {
                case "Underline": boolUnderline = Convert.ToBoolean(Attrib.Value); break;
                case "Strikethrough": boolStrikeout = Convert.ToBoolean(Attrib.Value); break;
              }
            }
            returnproperties.TextDeco(boolUnderline, boolStrikeout);
            break;
        }
      }
      return returnproperties;
    }

    /// <summary>
    /// Convert.ToInt16 throws for text like "12.5" or "abc", and for values beyond the Int16 range.
    /// The catch restores the last stored size.
    /// </summary>
    private void MyFontSize_TextChange(string TextChange) {
      if (MyFontSize.Text != "") {
        try {
          int NewSize = Convert.ToInt16(MyFontSize.Text);
          // Example: "2000" shows the message and puts the text back to the stored size. Setting
          // Text raises TextChanged again, and the restored value then passes and is stored again.
          if (NewSize < 1 || NewSize > 1638) {
            MessageBox.Show("Die Schriftgröße muss zwischen 1 und 1638 liegen.");
            MyFontSize.Text = FontProperties.MySize.ToString();
          }
          else {
            FontProperties.MySize = NewSize;
          }
        }
        catch {
          MessageBox.Show("Dies ist keine gültige Zahl");
          MyFontSize.Text = FontProperties.MySize.ToString();
        }
      }

      // Raised even for empty text or a rejected value, so listeners may receive unchanged
      // properties.
      FirePropertiesChanged();
    }

    private void Weight_Click(object sender, RoutedEventArgs e) {
      if ((bool)Weight.IsChecked) { FontProperties.MyFontWeight = FontWeights.Bold; }
      else { FontProperties.MyFontWeight = FontWeights.Normal; }

      FirePropertiesChanged();
    }

    private void Style_Click(object sender, RoutedEventArgs e) {
      if (Styles.IsChecked.Value) { FontProperties.MyFontStyle = FontStyles.Italic; }
      else { FontProperties.MyFontStyle = FontStyles.Normal; }
      FirePropertiesChanged();
    }

    /// <summary>
    /// Both toggle states are passed each time, so TextDeco rebuilds the whole decoration set and
    /// neither choice is lost.
    /// </summary>
    private void Strikeout_Click(object sender, RoutedEventArgs e) {
      FontProperties.TextDeco((bool)Underline.IsChecked, (bool)Strikeout.IsChecked);
      FirePropertiesChanged();
    }

    private void Underline_Click(object sender, RoutedEventArgs e) {
      FontProperties.TextDeco((bool)Underline.IsChecked, (bool)Strikeout.IsChecked);
      FirePropertiesChanged();
    }

    /// <summary>
    /// Replaces only the family; size, weight, style and decorations stay as they are.
    /// </summary>
    public void CatchInnerDelegate(FontFamily family) {
      FontProperties.MyFontFamily = family;
      FirePropertiesChanged();
    }

    /// <summary>
    /// Copying the handler to a local first keeps a subscriber that detaches between the check and
    /// the call from causing a null call. The args carry a new empty list and an empty identifier,
    /// not DependentControls or Identifier.
    /// </summary>
    protected virtual void FirePropertiesChanged() {
      EventHandler handler = this.SelectedFontChanged;
      if (handler != null) {
        handler(this, new FontPickerReturnArgs(FontProperties, new List<Control>(), ""));
      }
    }

    /// <summary>
    /// gibt die aktuellen Einstellungen wieder
    ///  </summary>
    public FontProperties FontProperties { get; set; }
    /// <summary>
    /// Set once in MakeControlsPublic, so outside code can style or place the inner controls
    /// without reaching into the XAML names.
    /// </summary>
    public StackPanel panel { get; private set; }
    public FontFamilyPicker FontFamilyPicker { get; private set; }
    public ToggleButton TBWeight { get; private set; }
    public ToggleButton TBStyle { get; private set; }
    public ToggleButton TBUnderline { get; private set; }
    public ToggleButton TBStrikeout { get; private set; }
    public ComboBox CBTextFont { get; private set; }

    public List<Control> DependentControls { get; private set; }
    public string Identifier { get; private set; }
  }
}
