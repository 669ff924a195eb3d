using System;
using System.Collections.Generic;

namespace VELLENO.Dashboard.Addin.Bar.Localization
{
	public class Categories
	{
		#region German label translations

		public Dictionary<string, string> GetKeys(string culture)
		{
			// The text must equal the Presentable "Categories.Chart" text in both languages, so the
			// chart-type field lands on the same settings pane as the generic chart settings.
			if (culture.ToUpper() == "EN_GB")
			{
				return new Dictionary<string, string>()
				{
					{Chart, "Chart"}
				};
			}
			return new Dictionary<string, string>()
			{
				{Chart, "Chart"}
			};
		}

		#endregion

		#region Keys

		/// <summary>
		/// Same key string as the Presentable category key; the Bar section holds its own copy.
		/// </summary>
		public readonly string Chart = "Categories.Chart";

		#endregion
	}
}
