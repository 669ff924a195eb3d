/*
 * Supplies the label keys for the bar add-in's settings fields, together with their English and
 * German texts. Each key is a readonly string prefixed with "AddinSettingsFields.". GetKeys maps
 * those same field values to the texts for a culture and builds a fresh dictionary on every call.
 */
using System;
using System.Collections.Generic;

namespace VELLENO.Dashboard.Addin.Bar.Localization
{
	public class AddinSettingsFieldsKeys
	{

		#region German label translations

		public Dictionary<string, string> GetKeys(string culture)
		{
			// The comparison is upper-cased, so "en_gb" and "EN_GB" both match, but "en-GB" with a
			// hyphen does not. Every other culture falls back to German, and a null culture throws
			// on ToUpper.
			if (culture.ToUpper() == "EN_GB")
			{
				return new Dictionary<string, string>()
				{
					{Definition, "Diagram type"},
					{DefinitionListEntry1, "Clustered columns"},
					{DefinitionListEntry2, "Stacked columns"},
					{DefinitionListEntry3, "Stacked columns (100%)"},
					{DefinitionListEntry4, "Clustered 3D columns"},
					{DefinitionListEntry5, "Stacked 3D columns"},
					{DefinitionListEntry6, "Stacked 3D columns (100%)"},
					{DefinitionListEntry7, "Clustered bars"},
					{DefinitionListEntry8, "Stacked bars"},
					{DefinitionListEntry9, "Stacked bars (100%)"},
					{Legend, "Legend"},
					{BarColor, "Bar color"}
				};
			}
			// Both dictionaries hold the same twelve keys, so a new key needs a text in each
			// branch.
			return new Dictionary<string, string>()
			{
				{Definition, "Diagrammtyp"},
				{DefinitionListEntry1, "Gruppierte Säulen"},
				{DefinitionListEntry2, "Gestapelte Säulen"},
				{DefinitionListEntry3, "Gestapelte Säulen (100%)"},
				{DefinitionListEntry4, "Gruppierte 3D-Säulen"},
				{DefinitionListEntry5, "Gestapelte 3D-Säulen"},
				{DefinitionListEntry6, "Gestapelte 3D-Säulen (100%)"},
				{DefinitionListEntry7, "Gruppierte Balken"},
				{DefinitionListEntry8, "Gestapelte Balken"},
				{DefinitionListEntry9, "Gestapelte Balken (100%)"},
				{Legend, "Legende"},
				{BarColor, "Balkenfarbe"}
			};
		}

		#endregion

		#region Keys

		/// <summary>
		/// These are instance fields, not constants, so GetKeys reads this object's values. The
		/// entry numbers 1 to 9 follow the chart-type order of the settings combo box.
		/// </summary>
		public readonly string Definition = "AddinSettingsFields.Definition";
		public readonly string DefinitionListEntry1 = "AddinSettingsFields.DefinitionListEntry1";
		public readonly string DefinitionListEntry2 = "AddinSettingsFields.DefinitionListEntry2";
		public readonly string DefinitionListEntry3 = "AddinSettingsFields.DefinitionListEntry3";
		public readonly string DefinitionListEntry4 = "AddinSettingsFields.DefinitionListEntry4";
		public readonly string DefinitionListEntry5 = "AddinSettingsFields.DefinitionListEntry5";
		public readonly string DefinitionListEntry6 = "AddinSettingsFields.DefinitionListEntry6";
		public readonly string DefinitionListEntry7 = "AddinSettingsFields.DefinitionListEntry7";
		public readonly string DefinitionListEntry8 = "AddinSettingsFields.DefinitionListEntry8";
		public readonly string DefinitionListEntry9 = "AddinSettingsFields.DefinitionListEntry9";
		public readonly string Legend = "AddinSettingsFields.Legend";
		public readonly string BarColor = "AddinSettingsFields.BarColor";

		#endregion

	}
}
