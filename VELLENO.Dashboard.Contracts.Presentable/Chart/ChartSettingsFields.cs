/*
 * Builds a fixed list of six setting descriptors for a chart add-in's settings pane. Every field
 * is string-typed, sits on the pane named "Torte" and asks for a data refresh when its value
 * changes. Two fields are combo boxes with fixed choices and a default, and four are text boxes
 * without a default. Each constructor call builds a new list, and lookups such as those in
 * SettingsMetaData resolve a key against it to find its pane, control type and refresh kind.
 */
using System.Collections.Generic;
using VELLENO.Dashboard.Structs;

namespace VELLENO.Dashboard.Contracts.Presentable.Chart
{
    internal class ChartSettingsFields
    {

        /// <summary>
        /// Assigned only in the constructor. The private setter stops callers from replacing the
        /// list, but they can still add, remove or change its items.
        /// </summary>
        public List<SettingsField> Fields { get; private set; }

        public ChartSettingsFields()
        {
            // Lookups by FieldName take the first match, so if two entries had the same FieldName
            // the later one would never be read.
            Fields = new List<SettingsField>()
                {
                     new SettingsField {
                         // FieldName is the key that the SettingsMetaData lookups match, and
                         // FieldUIName is the label shown. Only the two combo boxes have a
                         // DefaultValue, and each default is one of that field's ComboBoxValues.
                         FieldName = "Dimension", 

                         FieldType = SettingsFieldFieldType.String,

                         FieldUIName = "Dimension", 

                         ControlType =  SettingsFieldControlTypes.ComboBox,
                         
                         ComboBoxValues = new List<string> { "2D", "3D" },

                         PaneName = "Torte",

                         RefreshAddInAfterValueChange = SettingsChanged.Data,

                         DefaultValue = "2D"
                     },
                     new SettingsField {
                         FieldName = "Darstellung",

                         FieldType = SettingsFieldFieldType.String,

                         FieldUIName = "Darstellung",

                         ControlType =  SettingsFieldControlTypes.ComboBox,

                         ComboBoxValues = new List<string> { "Torte", "Donut" },

                         PaneName = "Torte",

                         RefreshAddInAfterValueChange = SettingsChanged.Data,

                         DefaultValue = "Torte"
                     },
                     new SettingsField {
                         FieldName = "ValueField",  

                         FieldType = SettingsFieldFieldType.String,

                         FieldUIName = "Feld mit Werten",

                         ControlType =  SettingsFieldControlTypes.TextBox,

                         PaneName = "Torte",

                         RefreshAddInAfterValueChange = SettingsChanged.Data,
                     },
                      new SettingsField {
                         FieldName = "LegendLabelField",  

                         FieldType = SettingsFieldFieldType.String,

                         ControlType =  SettingsFieldControlTypes.TextBox,

                         PaneName = "Torte",

                         FieldUIName = "Legende Bezeichnerfeld",

                         RefreshAddInAfterValueChange = SettingsChanged.Data,
                     },
                      new SettingsField {
                         FieldName = "PieLabelField",  

                         FieldType = SettingsFieldFieldType.String,

                         ControlType =  SettingsFieldControlTypes.TextBox,

                         PaneName = "Torte",

                         FieldUIName = "Tortenstücke Bezeichnerfeld",

                         RefreshAddInAfterValueChange = SettingsChanged.Data,
                     },
                      new SettingsField {
                         FieldName = "ToolTipLabelField",  

                         FieldType = SettingsFieldFieldType.String,

                         ControlType =  SettingsFieldControlTypes.TextBox,

                         PaneName = "Torte",
                      
                         FieldUIName = "Tooltips Bezeichnerfeld",

                         RefreshAddInAfterValueChange = SettingsChanged.Data,
                     }
                      
        };
        }
    }
}
