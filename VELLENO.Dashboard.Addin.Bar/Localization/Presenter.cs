/*
 * Holds the four Presenter label keys, each prefixed "Presenter.", and returns their English texts
 * for EN_GB (compared upper-cased, so "en_gb" also matches) or German texts for any other culture.
 * A new dictionary is built on each call, and only the tooltip text is the same in both.
 */
using System;
using System.Collections.Generic;

namespace VELLENO.Dashboard.Addin.Bar.Localization
{
	public class Presenter
	{
		#region German label translations

		public Dictionary<string, string> GetKeys(string culture)
		{
			if (culture.ToUpper() == "EN_GB")
			{
				return new Dictionary<string, string>()
				{
					{InfoColumnValues, "Values"},
					{InfoColumnLabel, "Labels"},
					{InfoColumnTooltip, "Tooltip"},
					{AxisInfoColumnLabel, "Label Axis"}
				};
			}
			return new Dictionary<string, string>()
			{
				{InfoColumnValues, "Werte"},
				{InfoColumnLabel, "Beschriftungen"},
				{InfoColumnTooltip, "Tooltip"},
				{AxisInfoColumnLabel, "Beschriftung der Achse"}
			};
		}

		#endregion

		#region Keys

		public readonly string InfoColumnValues = "Presenter.InfoColumnValues";
		public readonly string InfoColumnLabel = "Presenter.InfoColumnLabel";
		public readonly string InfoColumnTooltip = "Presenter.InfoColumnTooltip";
		public readonly string AxisInfoColumnLabel = "Presenter.AxisInfoColumnLabel";

		#endregion
	}
}
