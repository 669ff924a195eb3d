/*
 * Checks the translation helpers. TranslationSupport answers lookups from loaded defaults;
 * CultureStrings maps culture codes; IniFileRoutines.ReadSection reads a single INI section; and
 * CustomTelerikLocalizationManager serves grid texts from translations. Each test builds its own
 * TranslationSupport, so defaults loaded in one test do not reach another.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using VELLENO.SelvoTix.MLS;
using Xunit;

namespace VELLENO.Dashboard.Tests
{
    public class MlsTests
    {
        static TranslationSupport NewTranslations()
        {
            return new TranslationSupport(new TranslationSupportArguments("nohost", "user", "pwd", "en"));
        }

        [Fact]
        public void TranslationSupport_AnswersFromDefaults_AndDefaultsNeverOverwrite()
        {
            var ts = NewTranslations();
            Assert.Equal("en_GB", ts.culture);
            // The first value loaded for a key is kept. "Ok" stays "Okay" and "Cancel" stays
            // "Abbrechen" despite the later "Main#Cancel", while new keys such as "Close" and
            // "Extra#Key" are added.
            ts.FillWithDefaults("Main", new Dictionary<string, string> { { "Ok", "Okay" }, { "Cancel", "Abbrechen" } });
            ts.FillWithDefaults("Main", new Dictionary<string, string> { { "Ok", "Other" }, { "Close", "Schliessen" } });
            ts.FillWithDefaults(new Dictionary<string, string> { { "Main#Cancel", "Other" }, { "Extra#Key", "Value" }, { "NoSection", "x" } });

            Assert.Equal("Okay", ts.Get("Main", "Ok"));
            // Section and key are matched regardless of case.
            Assert.Equal("Okay", ts.Get("MAIN", "OK"));
            Assert.Equal("Abbrechen", ts.Get("Main#Cancel"));
            // An existing key wins over the fallback argument.
            Assert.Equal("Schliessen", ts.Get("Main", "Close", "fallback"));
            Assert.Equal("Value", ts.Get("extra#key"));
            // A text that is not a known key comes back unchanged.
            Assert.Equal("plain text", ts.Get("plain text"));
        }

        /// <summary>
        /// Hyphens and letter case are normalised ("de-ch" becomes "de_CH"), "cs" gains its
        /// country, and an unknown code or null falls back to "de_DE".
        /// </summary>
        [Theory]
        [InlineData("de-ch", "de_CH")]
        [InlineData("EN_US", "en_US")]
        [InlineData("cs", "cs_CZ")]
        [InlineData("xx", "de_DE")]
        [InlineData(null, "de_DE")]
        public void CultureStrings_MapsCodes(string code, string expected)
        {
            Assert.Equal(expected, CultureStrings.GetDotNetStringForSelvoTixString(code));
        }

        [Fact]
        public void IniFileRoutines_ReadSection_ReadsOnlyItsSection()
        {
            string path = Path.GetTempFileName();
            try
            {
                // The file is written in code page 1252, so "Ü" is a single byte. "[HLP]" is
                // matched by the lower-case "hlp". The line "formula=a\=b=c" is expected to read
                // as "a=b", and "bare", which has no '=', as an empty value.
                File.WriteAllText(path, "[OTHER]\nkey=no\n[HLP]\nhlp_path=C:\\Hilfe\\Übersicht\nformula=a\\=b=c\nbare\n[NEXT]\nkey=no\n",
                    Encoding.GetEncoding(1252));
                var result = IniFileRoutines.ReadSection(path, "hlp");

                Assert.Equal(new[] { "hlp" }, result.Keys);
                Assert.Equal("C:\\Hilfe\\Übersicht", result["hlp"]["hlp_path"]);
                Assert.Equal("a=b", result["hlp"]["formula"]);
                Assert.Equal("", result["hlp"]["bare"]);
                Assert.False(result["hlp"].ContainsKey("key"));
                // A section the file lacks gives an empty result, while the deleted file checked
                // below gives null.
                Assert.Empty(IniFileRoutines.ReadSection(path, "missing"));
            }
            finally
            {
                File.Delete(path);
            }
            Assert.Null(IniFileRoutines.ReadSection(path, "hlp"));
        }

        [Fact]
        public void CustomTelerikLocalizationManager_AnswersItsKeysFromTranslations()
        {
            var ts = NewTranslations();
            var section = new TelerikSection();
            ts.FillWithDefaults(section.SectionName, section.GetDefaults());
            // Loading an empty dictionary afterwards must not disturb the defaults already loaded.
            ts.FillWithDefaults(section.SectionName, new Dictionary<string, string>());
            var manager = new CustomTelerikLocalizationManager(ts, section);

            Assert.Equal("Gleich", manager.GetStringOverride("GridViewFilterIsEqualTo"));
            Assert.Equal("Groß-/Kleinschreibung beachten", manager.GetStringOverride("FilterMatchCase"));
            // A key the manager does not cover gives null, while a manager without translations
            // answers "" as the next line shows.
            Assert.Null(manager.GetStringOverride("MapRoadCommand"));
            Assert.Equal("", new CustomTelerikLocalizationManager(null, section).GetStringOverride("GridViewFilter"));
        }
    }
}
