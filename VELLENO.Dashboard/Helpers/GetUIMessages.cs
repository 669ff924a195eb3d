/*
 * Maps a message name to localized text. Only "WindowState" is known and returns the section's
 * evaluating-time-expired entry. Any other name yields an empty string.
 */
using VELLENO.Dashboard.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Helpers
{
    static class GetUIMessages
    {
        internal static string GetMessage(string whichMessage, TranslationSupport ts, DashboardSection section)
        {
            string result = "";

            switch (whichMessage)
            {
                case "WindowState":
                    result = ts.Get(section.SectionName, section.Keys.HelpersKeys.EvaluatingTimeExpired);
                    break;
            }

            return result;
        }
    }

}
