/*
 * Pairs the fixed section name "Telerik" with a TelerikKeys set whose defaults seed that
 * translation section.
 */
using System.Collections.Generic;
using VELLENO.SelvoTix.Translation;

namespace VELLENO.SelvoTix.MLS
{
	public class TelerikSection {
		public readonly string SectionName = "Telerik";
		public readonly TelerikKeys Keys = new TelerikKeys();
		public Dictionary<string, string> GetDefaults() { return Keys.GetDefaults(); }
	}
}
