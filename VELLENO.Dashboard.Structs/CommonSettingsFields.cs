/*
 * Builds a common set of setting descriptors, each pairing a stored field name with its value
 * type, editor control, pane, default value and the kind of refresh that a change of the value
 * causes. The constructor resolves every visible caption and pane heading through ts.Get with
 * sec.SectionName, so the text is fixed in whatever language ts serves at construction time.
 * Callers read the finished list through Fields, and nothing in the class runs after the
 * constructor.
 */
using System.Collections.Generic;
using System.Windows;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Structs
{
    /// <summary>
    /// Holds eighteen SettingsField entries, all created in the constructor in the order written.
    /// Fields also hides Position, TitelFont, ShowPaneTitleBar, Version, Guid and
    /// ProtectionPassword through Visibility.Collapsed, while the others leave VisibilityInUI at
    /// its initial value.
    /// </summary>
    public class CommonSettingsFields
    {
        /// <summary>
        /// Only the constructor assigns the list, so it is never null once an instance exists, but
        /// the List itself can still be changed by anyone holding it.
        /// </summary>
        public List<SettingsField> Fields { get; private set; }

        /// <summary>
        /// Both ts and sec, including sec.Keys with its CommonSettingsFields and Categories
        /// members, are dereferenced while the list is being built, so a null in any of them makes
        /// the constructor throw before Fields is assigned.
        /// </summary>
        public CommonSettingsFields(TranslationSupport ts, PresentableSection sec)
        {
            // Defaults are strings whatever the FieldType: Bool fields use "true" or "false" both
            // as default and as their AllowedStringValues, and Int fields use digit strings such
            // as "12". Int limits are TitelGroesse at least 1, Margin at least 0,
            // TitelHorizontaleAusrichtung from 0 to 3 with a ComboBox of three captions, and
            // Sekunden has no limit set. Only TitelHorizontaleAusrichtung, SQL, Refresh and
            // Sekunden use SettingsChanged.Data; Typ, Version and ProtectionPassword use None,
            // Guid leaves it unset and the rest use OnlyVisual. Most fields sit in the Allgemein
            // pane; SQL has its own pane, Refresh, Sekunden and ShowRefreshAdorner share
            // Inhalt_Refresh, and PasswordProtected uses Protection. The default of Titel is
            // itself translated text, so it differs by language. TitelFont holds FontProperties
            // behind a Dummy control with an empty default. Guid and ProtectionPassword set no
            // FieldUIName, PaneName, ControlType or DefaultValue, so they keep SettingsField's own
            // initial values.
            Fields = new List<SettingsField>
            {
                new SettingsField() 
                { 
                    // FieldName is the stored key, while FieldUIName is only the translated
                    // caption; Typ is shown read-only as a Label, with no default and no refresh.
                    FieldName = "Typ", 
                    FieldType = SettingsFieldFieldType.String, 
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.Type), 
                    ControlType = SettingsFieldControlTypes.Label, 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Allgemein), 
                    RefreshAddInAfterValueChange = SettingsChanged.None
                },
                new SettingsField() 
                { 
                    FieldName = "Position", 
                    FieldType = SettingsFieldFieldType.Int, 
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.Position), 
                    ControlType = SettingsFieldControlTypes.TextBox, 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Allgemein), 
                    RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual, 
                    VisibilityInUI = Visibility.Collapsed , 
                    DefaultValue = "1"
                },
                new SettingsField() 
                { 
                    FieldName = "sichtbar", 
                    FieldType = SettingsFieldFieldType.Bool, 
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.Visible), 
                    AllowedStringValues = new List<string>() { "true", "false" }, 
                    ControlType = SettingsFieldControlTypes.CheckBox, 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Allgemein), 
                    RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual, 
                    DefaultValue = "true"
                },
                new SettingsField() 
                { 
                    FieldName = "Titel", 
                    FieldType = SettingsFieldFieldType.String, 
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.Title),
                    DefaultValue =  ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.NewAddin), 
                    ControlType = SettingsFieldControlTypes.TextBox, 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Allgemein), 
                    RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual
                },
                new SettingsField() 
                { 
                    FieldName = "TitelFont", 
                    FieldType = SettingsFieldFieldType.FontProperties, 
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.TitleFont), 
                    DefaultValue = "", 
                    ControlType = SettingsFieldControlTypes.Dummy, 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Allgemein), 
                    RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual, 
                    VisibilityInUI = Visibility.Collapsed
                },
                new SettingsField() 
                { 
                    FieldName = "TitelGroesse", 
                    FieldType = SettingsFieldFieldType.Int, 
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.TitleHeight), 
                    LowestAllowedIntValue = 1, 
                    ControlType = SettingsFieldControlTypes.TextBox, 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Allgemein), 
                    RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual, 
                    DefaultValue = "12"
                },
                new SettingsField() 
                { 
                    FieldName = "Margin", 
                    FieldType = SettingsFieldFieldType.Int, 
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.TitleMargin), 
                    LowestAllowedIntValue = 0, 
                    ControlType = SettingsFieldControlTypes.TextBox, 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Allgemein), 
                    RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual, 
                    DefaultValue = "0"
                },
                new SettingsField() 
                { 
                    FieldName = "TitelHorizontaleAusrichtung", 
                    FieldType = SettingsFieldFieldType.Int, 
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.TitleOrientation), 
                    LowestAllowedIntValue = 0, 
                    HighestAllowedIntValue = 3, 
                    ControlType = SettingsFieldControlTypes.ComboBox, 
                    ComboBoxValues = new List<string>() { "Links", "Mitte", "Rechts" }, 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Allgemein), 
                    RefreshAddInAfterValueChange = SettingsChanged.Data, 
                    DefaultValue = "0"
                },
                new SettingsField() 
                { 
                    FieldName = "SQL", 
                    FieldType = SettingsFieldFieldType.String, 
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.SQL), 
                    DefaultValue = "", 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.SQL), 
                    RefreshAddInAfterValueChange = SettingsChanged.Data
                },
                new SettingsField() 
                { 
                    FieldName = "Refresh", 
                    FieldType = SettingsFieldFieldType.Bool, 
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.Refresh), 
                    AllowedStringValues = new List<string>() { "true", "false" }, 
                    ControlType = SettingsFieldControlTypes.CheckBox, 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Inhalt_Refresh), 
                    RefreshAddInAfterValueChange = SettingsChanged.Data, 
                    DefaultValue = "false"
                },
                new SettingsField() 
                { 
                    FieldName = "Sekunden", 
                    FieldType = SettingsFieldFieldType.Int, 
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.Seconds), 
                    ControlType = SettingsFieldControlTypes.TextBox, 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Inhalt_Refresh), 
                    RefreshAddInAfterValueChange = SettingsChanged.Data, 
                    DefaultValue = "0"
                },
                new SettingsField() 
                { 
                    FieldName = "ShowRefreshAdorner", 
                    FieldType = SettingsFieldFieldType.Bool,
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.ShowRefreshAdorner),
                    AllowedStringValues = new List<string>() { "true", "false" }, 
                    ControlType = SettingsFieldControlTypes.CheckBox, 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Inhalt_Refresh), 
                    RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual,
                    DefaultValue = "false"
                },
                new SettingsField() 
                { 
                    FieldName = "ShowPaneTitleBar", 
                    FieldType = SettingsFieldFieldType.Bool,
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.ShowPaneTitleBar),
                    AllowedStringValues = new List<string>() { "true", "false" }, 
                    ControlType = SettingsFieldControlTypes.CheckBox, 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Allgemein), 
                    RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual,
                    DefaultValue = "true",
                    VisibilityInUI = Visibility.Collapsed
                },
                new SettingsField() 
                { 
                    FieldName = "PaneTitle", 
                    FieldType = SettingsFieldFieldType.String, 
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.PaneTitle),
                    ControlType = SettingsFieldControlTypes.TextBox, 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Allgemein),
                    RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual
                },
                new SettingsField() 
                { 
                    FieldName = "Version", 
                    FieldType = SettingsFieldFieldType.String, 
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.Version), 
                    ControlType = SettingsFieldControlTypes.TextBox, 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Allgemein), 
                    RefreshAddInAfterValueChange = SettingsChanged.None, 
                    DefaultValue = "0.8.1.6", 
                    VisibilityInUI = Visibility.Collapsed
                },
                new SettingsField() 
                { 
                    FieldName = "Guid", 
                    FieldType = SettingsFieldFieldType.String, 
                    VisibilityInUI = Visibility.Collapsed 
                },
                new SettingsField() 
                { 
                    FieldName = "PasswordProtected", 
                    FieldType = SettingsFieldFieldType.Bool, 
                    FieldUIName = ts.Get(sec.SectionName, sec.Keys.CommonSettingsFields.PasswordProtected), 
                    AllowedStringValues = new List<string>() { "true", "false" }, 
                    ControlType = SettingsFieldControlTypes.CheckBox, 
                    PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Protection), 
                    RefreshAddInAfterValueChange = SettingsChanged.OnlyVisual, 
                    DefaultValue = "false"
                },
                new SettingsField() 
                { 
                    FieldName = "ProtectionPassword", 
                    FieldType = SettingsFieldFieldType.String, 
                    VisibilityInUI = Visibility.Collapsed , 
                    RefreshAddInAfterValueChange = SettingsChanged.None
                }
            };
        }
    }
}
