using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Markup;

using Telerik.Windows.Controls;

using VELLENO.Dashboard.Structs.AddinSelectUI;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.Settings;
using System.Reflection.Emit;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.SelvoTix.MLS;
using System.Windows.Media.Effects;
using VELLENO.Dashboard.Structs.Export;
using VELLENO.Dashboard.Structs.Editions;
using VELLENO.Dashboard.Structs.Localization;

namespace VELLENO.Dashboard.Structs
{
  /// <summary>
  /// Ordered from least to most impact: None, a change that needs no refresh (content or
  /// visibility), only visual, then data that needs reloading.
  /// </summary>
  public enum SettingsChanged
  {
    None,
    Content,
    VisibilityChanged,
    OnlyVisual,
    Data
  }

  /// <summary>
  /// Dummy is meant as a placeholder control type.
  /// </summary>
  public enum SettingsFieldControlTypes
  {
    Label,
    TextBox,
    CheckBox,
    ComboBox,
    FontPicker,
    ColorPicker,
    DateTimePicker,
    LineStyleDesigner,
    TextBoxWithFontPicker,
    TextBoxWithFileDialog,
    TextBoxWithFolderDialog,
    ConnectionPicker,
    Dummy
  }

  /// <summary>
  /// The type a settings value is parsed into; it is paired with a control type.
  /// </summary>
  public enum SettingsFieldFieldType
  {
    Int,
    String,
    Double,
    DateTime,
    Bool,
    Color,
    FontProperties
  }
}
