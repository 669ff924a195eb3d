using System.Collections.Generic;
using VELLENO.SelvoTix.MLS.Extensions;

namespace VELLENO.Dashboard.Addin.Bar.Localization
{
	public class BarSection
	{
		private readonly string culture;
		/// <summary>
		/// SectionName is the section passed to ts.Get for every key in Keys.
		/// </summary>
		public readonly string SectionName = "Dashboard.Addin.Bar";
		public readonly BarKeys Keys = new BarKeys();

		public BarSection(string culture)
		{
			this.culture = culture;
		}

		public Dictionary<string, string> GetDefaults()
		{
			return Keys.GetDefaults(culture);
		}
	}

	/// <summary>
	/// The key groups of the Bar add-in. Each group prefixes its keys with its own name, so the
	/// merged dictionary has no collisions.
	/// </summary>
	public class BarKeys
	{
		public readonly AddinSettingsFieldsKeys AddinSettingsFields = new AddinSettingsFieldsKeys();
		public readonly Presenter Presenter = new Presenter();
		public readonly Categories Categories = new Categories();

		/// <summary>Merges the default texts of all groups for one culture.</summary>
		public Dictionary<string, string> GetDefaults(string culture)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			result.AddRange(AddinSettingsFields.GetKeys(culture));
			result.AddRange(Presenter.GetKeys(culture));
			result.AddRange(Categories.GetKeys(culture));
			return result;
		}
	}
}
