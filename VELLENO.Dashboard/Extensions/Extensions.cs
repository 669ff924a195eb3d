/*
 * Extension that copies every entry of one dictionary into another and throws on a null argument
 * or a key already present.
 */
using System;
using System.Collections.Generic;

namespace VELLENO.Dashboard.Extensions {
		public static class Extensions {
		public static void AddRange<T, S>(this Dictionary<T, S> source, Dictionary<T, S> toAdd)
		{
			if (toAdd == null)
			{
				throw new ArgumentNullException("Collection ist null");
			}

			foreach (var item in toAdd)
			{
				// Entries before a duplicate key are already added when the exception is thrown,
				// so source can be left partly filled.
				if (!source.ContainsKey(item.Key))
					source.Add(item.Key, item.Value);
				else
					throw new ArgumentException("Duplicate Key: " + item.Key);
			}
		}



	}
}
