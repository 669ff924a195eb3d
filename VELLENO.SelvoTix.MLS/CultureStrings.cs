/*
 * Maps a culture code in any letter case to one of nine underscore-separated culture names. The
 * input is upper-cased once and compared with short codes and with hyphen or underscore forms, and
 * the first match wins; for example "fr-ch" becomes "FR-CH" and returns "fr_CH". Null or unmatched
 * input, including an empty string, returns "de_DE".
 */
using System;

namespace VELLENO.SelvoTix.MLS
{
    public static class CultureStrings {
        public static string GetDotNetStringForSelvoTixString(string culture) {
            if (culture != null) {
                string cultureAsUpperCase = culture.ToUpper();

                // A bare "CH" maps to de_CH, while the French and Italian Swiss forms need the
                // language prefix.
                if (cultureAsUpperCase == "D" || cultureAsUpperCase == "DE" || cultureAsUpperCase == "DE-DE" || cultureAsUpperCase == "DE_DE")
                    return "de_DE";
                if (cultureAsUpperCase == "CH" || cultureAsUpperCase == "DE-CH" || cultureAsUpperCase == "DE_CH")
                    return "de_CH";
                if (cultureAsUpperCase == "F" || cultureAsUpperCase == "FR" || cultureAsUpperCase == "FR-FR" || cultureAsUpperCase == "FR_FR")
                    return "fr_FR";
                if (cultureAsUpperCase == "FR-CH" || cultureAsUpperCase == "FR_CH")
                    return "fr_CH";
                // EN-EN is accepted as a British English form, so "en-en" returns "en_GB".
                if (cultureAsUpperCase == "GB" || cultureAsUpperCase == "EN" || cultureAsUpperCase == "EN-GB" ||
                    cultureAsUpperCase == "EN_GB" || cultureAsUpperCase == "EN-EN" || cultureAsUpperCase == "EN_EN")
                    return "en_GB";
                if (cultureAsUpperCase == "US" || cultureAsUpperCase == "USA" || cultureAsUpperCase == "EN-US" || cultureAsUpperCase == "EN_US")
                    return "en_US";
                if (cultureAsUpperCase == "I" || cultureAsUpperCase == "IT" || cultureAsUpperCase == "IT-IT" || cultureAsUpperCase == "IT_IT")
                    return "it_IT";
                if (cultureAsUpperCase == "IT-CH" || cultureAsUpperCase == "IT_CH")
                    return "it_CH";
                // Both the country-style "CZ" and the language-style "CS" prefixes lead to Czech.
                if (cultureAsUpperCase == "CZ" || cultureAsUpperCase == "CZ-CZ" || cultureAsUpperCase == "CZ_CZ" ||
					cultureAsUpperCase == "CS" || cultureAsUpperCase == "CS-CZ" || cultureAsUpperCase == "CS_CZ")
					return "cs_CZ";
            }
            return "de_DE";
        }
    }
}
