using System.Collections.Generic;
using System.Windows;

namespace VELLENO.Dashboard.Structs
{
  /// <summary>
  /// Describes one setting of an add-in: the name it is stored under, how the settings UI shows it
  /// and what a change of it triggers. An allowed int bound of 0 means the bound is not set.
  /// </summary>
  public class SettingsField
  {
    public string FieldName { get; set; }
    public string FieldUIName { get; set; }
    public string PaneName { get; set; }
    public string DefaultValue { get; set; }
    public SettingsFieldFieldType FieldType { get; set; }
    public SettingsFieldControlTypes ControlType { get; set; }
    public SettingsChanged RefreshAddInAfterValueChange { get; set; }
    /// <summary>
    /// Visible unless set. Kept as object, so that this class loads where no WPF is.
    /// </summary>
    public Visibility VisibilityInUI
    {
      get { return visibilityInUI == null ? Visibility.Visible : (Visibility)visibilityInUI; }
      set { visibilityInUI = value; }
    }
    private object visibilityInUI;
    public List<string> AllowedStringValues { get; set; }
    public List<string> ComboBoxValues { get; set; }
    public int LowestAllowedIntValue { get; set; }
    public int HighestAllowedIntValue { get; set; }
  }
}
