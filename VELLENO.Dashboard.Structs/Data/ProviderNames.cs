/*
 * Maps data providers between three forms: the DataProvider enum, a display name, and a legacy
 * integer code kept in stored settings. For each edition, ProviderNames builds the list of
 * providers that edition offers plus one fallback entry. Each lookup returns the first matching
 * list entry or that fallback, so lookups never fail on unknown input. ProviderTools reads a
 * stored provider string that may be a legacy number or an enum name and resolves it through
 * ProviderNames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VELLENO.Dashboard.Structs.Chart;

namespace VELLENO.Dashboard.Structs.Data
{
    public static class ProviderTools
    {
        public static DataProvider GetProviderFromString(string providerString, Editions.Edition edition)
        {
            int legacyProviderValue = -1;
            // Any string that parses as an int is treated as a legacy code, including codes with
            // no list entry. For the Standard edition, "2" finds no match and returns the fallback
            // VELLENO.
            if (int.TryParse(providerString, out legacyProviderValue))
            {
                ProviderNames p = new ProviderNames(edition);
                return p[legacyProviderValue];
            }
            else
            {
                try
                {
                    // Only non-numeric strings reach this call. This overload of Enum.Parse is
                    // case-sensitive and throws ArgumentException for an unknown name. That
                    // exception, and the ArgumentNullException thrown for null, reach the caller
                    // unchanged.
                    return (DataProvider)Enum.Parse(typeof(DataProvider), providerString);
                }
                catch (ArgumentException e)
                {
                    throw;
                }
            }
        }

        public static string GetProviderStringFromString(string providerString, Editions.Edition edition)
        {
            int legacyProviderValue = -1;
            if (int.TryParse(providerString, out legacyProviderValue))
            {
                ProviderNames p = new ProviderNames(edition);
                return p.GetProviderStringForLegacyIntValue(legacyProviderValue);
            }
            else
            {
                try
                {
                    // Non-numeric input is returned as-is, with no check that it names a
                    // DataProvider, so only the numeric path normalises its input. Example: for
                    // Professional, "2" becomes "MSSQL", while "mssql" comes back unchanged.
                    return providerString;
                }
                catch (ArgumentException e)
                {
                    throw;
                }
            }
        }
    }

    public class ProviderNames : IEnumerable
    {
        public ProviderNames(Editions.Edition edition)
        {
            // Standard falls back to VELLENO (code 0); every other edition falls back to MSAccess
            // (code 3).
            if (edition == Editions.Edition.Standard)
                defaultValue = new ProviderName(DataProvider.VELLENO, "IMSware", 0);
            else
                defaultValue = new ProviderName(DataProvider.MSAccess, "MS Access", 3);

            // Any edition other than these three leaves providerNames as the empty list from its
            // initializer, so every lookup returns the fallback.
            if (edition == Editions.Edition.Standard)
                providerNames = new List<ProviderName>()
                {
                    new ProviderName(DataProvider.VELLENO, "IMSware", 0),
                };
            else if (edition == Editions.Edition.Express)
                providerNames = new List<ProviderName>()
                {
                    new ProviderName(DataProvider.Oracle, "Oracle", 1),
                    new ProviderName(DataProvider.MSSQL, "MS SQL-Server", 2),
                    new ProviderName(DataProvider.MSAccess, "MS Access", 3),
                    new ProviderName(DataProvider.Excel, "MS Excel", 4),
                    new ProviderName(DataProvider.ODBC, "ODBC", 5),
                    new ProviderName(DataProvider.MySql, "MySQL", 6),
                    new ProviderName(DataProvider.Text, "Text", 7),
                };
            else if (edition == Editions.Edition.Professional)
                providerNames = new List<ProviderName>()
                {
                    new ProviderName(DataProvider.VELLENO, "IMSware", 0),
                    new ProviderName(DataProvider.Oracle, "Oracle", 1),
                    new ProviderName(DataProvider.MSSQL, "MS SQL-Server", 2),
                    new ProviderName(DataProvider.MSAccess, "MS Access", 3),
                    new ProviderName(DataProvider.Excel, "MS Excel", 4),
                    new ProviderName(DataProvider.ODBC, "ODBC", 5),
                    new ProviderName(DataProvider.MySql, "MySQL", 6),
                    new ProviderName(DataProvider.Text, "Text", 7),
                };
        }

        private ProviderName defaultValue;

        private List<ProviderName> providerNames = new List<ProviderName>();

        public string this[DataProvider provider]
        {
            get
            {
                // The default need not be in the list: for Express, VELLENO is not listed and
                // maps to "MS Access".
                return providerNames.FirstOrDefault(p => p.DataProvider == provider, defaultValue).ProviderUIName;
            }
        }

        public DataProvider this[string uiName]
        {
            get
            {
                // The display name must match exactly, including case. An unknown name yields the
                // fallback's provider.
                return providerNames.FirstOrDefault(p => p.ProviderUIName == uiName, defaultValue).DataProvider;
            }
        }

        public DataProvider this[int legacyIntValue]
        {
            get
            {
                return providerNames.FirstOrDefault(p => p.LegacyProviderValue == legacyIntValue, defaultValue).DataProvider;
            }
        }

        /// <summary>
        /// Yields the edition's ProviderName entries in list order, as untyped objects. The
        /// fallback appears only if it is also in the list.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            foreach (ProviderName p in providerNames)
                yield return p;

        }

        public List<string> GetNames()
        {
            List<string> l = new List<string>();
            foreach (ProviderName p in providerNames)
                l.Add(p.ProviderUIName);

            return l;
        }

        /// <summary>
        /// Compares against the enum member's name as ToString produces it.
        /// GetProviderStringFromString returns the same form, so its result can be passed straight
        /// in here.
        /// </summary>
        public string GetUINameForProviderString(string provider)
        {
            return providerNames.FirstOrDefault(p => p.DataProvider.ToString() == provider, defaultValue).ProviderUIName;

        }

        public string GetProviderStringForLegacyIntValue(int legacyIntValue)
        {
            return providerNames.FirstOrDefault(p => p.LegacyProviderValue == legacyIntValue, defaultValue).DataProvider.ToString();

        }
    }
}
