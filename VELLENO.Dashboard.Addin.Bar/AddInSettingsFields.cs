/*
 * Builds the list of settings fields for the bar add-in: a chart-type combo box, a legend text box
 * and a bar colour picker. Every label and combo entry the user sees is fetched through the
 * translation support, using the given section's name and key set, so both objects must be ready
 * before construction. The FieldName strings are fixed identifiers and do not change with the
 * language.
 */
using System;
using System.Collections.Generic;
using VELLENO.Dashboard.Addin.Bar.Localization;
using VELLENO.Dashboard.Structs;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Addin.Bar
{
	public  class AddInSettingsFields
	{
		/// <summary>
		/// Filled once in the constructor. The setter is private, so callers can change the list's
		/// contents but cannot replace the list.
		/// </summary>
		public List<SettingsField> Fields { get; private set; } 

		public AddInSettingsFields(TranslationSupport ts, BarSection sec)
		{
			Fields = new List<SettingsField>
			{
				new SettingsField
				{
					// The nine combo entries are looked up in key order 1 to 9, so an entry's
					// position in ComboBoxValues matches its key number. The default is the string
					// "0".
					FieldName = "Diagrammtyp",
					FieldType = SettingsFieldFieldType.String,
					FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFields.Definition),
					ControlType = SettingsFieldControlTypes.ComboBox,
					ComboBoxValues = new List<string>
					{
						ts.Get(sec.SectionName, sec.Keys.AddinSettingsFields.DefinitionListEntry1),
						ts.Get(sec.SectionName, sec.Keys.AddinSettingsFields.DefinitionListEntry2),
						ts.Get(sec.SectionName, sec.Keys.AddinSettingsFields.DefinitionListEntry3),
						ts.Get(sec.SectionName, sec.Keys.AddinSettingsFields.DefinitionListEntry4),
						ts.Get(sec.SectionName, sec.Keys.AddinSettingsFields.DefinitionListEntry5),
						ts.Get(sec.SectionName, sec.Keys.AddinSettingsFields.DefinitionListEntry6),
						ts.Get(sec.SectionName, sec.Keys.AddinSettingsFields.DefinitionListEntry7),
						ts.Get(sec.SectionName, sec.Keys.AddinSettingsFields.DefinitionListEntry8),
						ts.Get(sec.SectionName, sec.Keys.AddinSettingsFields.DefinitionListEntry9)
					},
					PaneName = ts.Get(sec.SectionName, sec.Keys.Categories.Chart),
					RefreshAddInAfterValueChange = SettingsChanged.Data,
					DefaultValue = "0"
				},
				new SettingsField
				{
					FieldName = "Legende",
					FieldType = SettingsFieldFieldType.String,
					FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFields.Legend),
					ControlType = SettingsFieldControlTypes.TextBox,
					PaneName = "SeriesUIExtraTab",
					RefreshAddInAfterValueChange = SettingsChanged.Data,
					DefaultValue = ""
				},
				new SettingsField
				{
					FieldName = "BarColor",
					FieldType = SettingsFieldFieldType.Color,
					FieldUIName = ts.Get(sec.SectionName, sec.Keys.AddinSettingsFields.BarColor),
					ControlType = SettingsFieldControlTypes.ColorPicker,
					PaneName = "SeriesUIExtraTab",
					RefreshAddInAfterValueChange = SettingsChanged.Data,
					DefaultValue = ""
				}
			};
		}
	}
}
