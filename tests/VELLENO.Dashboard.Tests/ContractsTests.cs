/*
 * Runs contract-level classes against live data and shared translations. BasicDB fetches rows from
 * a MySQL or ODBC connection named by TestDatabase, and add-in filters are then added to and
 * removed from its filtered view. CategoryNames is checked for keeping internal names when display
 * names change. ValidationRoutines is checked for filling defaults, reporting broken settings and
 * merging settings the UI did not show. The database test needs both connections reachable and
 * rebuilds its table on every run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Xml.Linq;
using MySql.Data.MySqlClient;
using Telerik.Windows.Data;
using VELLENO.Dashboard.Contracts.Presentable;
using VELLENO.Dashboard.Contracts.Presentable.Categories;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.DataFilter;
using VELLENO.Dashboard.Structs.Editions;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;
using Xunit;

namespace VELLENO.Dashboard.Tests
{
    public class ContractsTests
    {
        /// <summary>
        /// Built once and shared by every test in the class, with PresentableSection's defaults
        /// loaded so that lookups can answer from them.
        /// </summary>
        static readonly TranslationSupport ts = Translations();

        static TranslationSupport Translations()
        {
            var translations = new TranslationSupport(new TranslationSupportArguments("nohost", "user", "pwd", "en"));
            var section = new PresentableSection(translations.culture);
            translations.FillWithDefaults(section.SectionName, section.GetDefaults());
            return translations;
        }

        /// <summary>
        /// Drops and recreates the table with three rows (Apple 5, Banana 12, Cherry 30). Each
        /// provider gets its own table name, so the two theory cases do not share rows.
        /// </summary>
        static void CreateArticles(string table)
        {
            using (var conn = new MySqlConnection(TestDatabase.MySql))
            {
                conn.Open();
                new MySqlCommand("DROP TABLE IF EXISTS " + table + "; CREATE TABLE " + table + " (Name VARCHAR(20), Amount INT);" +
                    "INSERT INTO " + table + " VALUES ('Apple', 5), ('Banana', 12), ('Cherry', 30);", conn).ExecuteNonQuery();
            }
        }

        [Theory]
        [InlineData(DataProvider.MySql)]
        [InlineData(DataProvider.ODBC)]
        public void BasicDB_FetchData_FillsZieltab_AndAnAddinFilterNarrowsIt(DataProvider provider)
        {
            // For example, "articles_mysql" or "articles_odbc".
            string table = "articles_" + provider.ToString().ToLower();
            CreateArticles(table);
            var db = new BasicDB(ts, new PresentableSection(ts.culture));
            db.SetConnectionInfo(new ConnectionInfo(Edition.Professional, ts)
            {
                Provider = provider,
                ConnectionString = provider == DataProvider.MySql ? TestDatabase.MySql : TestDatabase.Odbc
            });
            db.SQLString = "select Name, Amount from " + table + " order by Name";

            // FetchData loads the rows and StartFiltering builds the filtered view; the asserts
            // below read viewDataFiltered only after both calls.
            db.FetchData();
            db.StartFiltering();
            Assert.Equal("Zieltab", db.viewDataFiltered.TableName);
            Assert.Equal(3, db.viewDataFiltered.Rows.Count);
            Assert.Equal(new[] { "Name", "Amount" }, db.DataColumns);

            var filter = new FilterProperties { Guid = Guid.NewGuid() };
            // Amount > 10 drops Apple (5) and keeps Banana (12) and Cherry (30), still in the
            // select's order by Name.
            filter.Filter.Add(new FilterDescriptor { Member = "Amount", MemberType = typeof(int), Operator = FilterOperator.IsGreaterThan, Value = 10 });
            db.AddDataFilter(filter);
            Assert.Equal(new[] { "Banana", "Cherry" }, db.viewDataFiltered.AsEnumerable().Select(r => (string)r["Name"]));

            // With the only filter removed, the view is back to all three rows.
            db.RemoveDataFilter(filter);
            Assert.Equal(3, db.viewDataFiltered.Rows.Count);

            // Refused, so it never runs; the refusal's message box throws here, where no WPF is.
            db.SQLString = "Update " + table + " set Amount = 0";
            // The select below looks for rows with Amount = 0. Finding none shows the refused
            // update left the amounts unchanged.
            Record.Exception(() => db.FetchData());
            db.SQLString = "select Name, Amount from " + table + " where Amount = 0";
            db.FetchData();
            db.StartFiltering();
            Assert.Empty(db.viewDataFiltered.Rows);
        }

        [Fact]
        public void CategoryNames_SetUiName_KeepsTheInternalCode()
        {
            var names = new CategoryNames(ts, new PresentableSection(ts.culture));
            names.SetUiName(CategoryType.Other, "Extra pane");
            // The new UI name resolves back to the same category, and the internal name stays
            // "Other".
            Assert.Equal(CategoryType.Other, names.GetTypeForUiName("Extra pane"));
            Assert.Equal("Other", names[CategoryType.Other].InternalName);
        }

        /// <summary>
        /// Six fields with different rules. Typ allows only "Gauge". TitelGroesse is an int from 1
        /// to 72 with default "12". Refresh is a bool with default "false". Faktor is a double with
        /// default "1". Extra lies on the "SeriesUIExtraTab" pane with no default. Ausrichtung is a
        /// combo box with two values.
        /// </summary>
        static List<SettingsField> Fields()
        {
            return new List<SettingsField>
            {
                new SettingsField { FieldName = "Typ", FieldType = SettingsFieldFieldType.String, AllowedStringValues = new List<string> { "Gauge" }, DefaultValue = "Gauge" },
                new SettingsField { FieldName = "TitelGroesse", FieldType = SettingsFieldFieldType.Int, LowestAllowedIntValue = 1, HighestAllowedIntValue = 72, DefaultValue = "12" },
                new SettingsField { FieldName = "Refresh", FieldType = SettingsFieldFieldType.Bool, DefaultValue = "false", ControlType = SettingsFieldControlTypes.CheckBox },
                new SettingsField { FieldName = "Faktor", FieldType = SettingsFieldFieldType.Double, DefaultValue = "1" },
                new SettingsField { FieldName = "Extra", PaneName = "SeriesUIExtraTab", FieldType = SettingsFieldFieldType.Int },
                new SettingsField { FieldName = "Ausrichtung", FieldType = SettingsFieldFieldType.Int, ControlType = SettingsFieldControlTypes.ComboBox,
                    ComboBoxValues = new List<string> { "links", "rechts" }, RefreshAddInAfterValueChange = SettingsChanged.Data },
            };
        }

        static SettingsValidationResult Validate(params XElement[] settings)
        {
            // The result starts as Valid, keyed by element name; CheckSettingsFields may then fill
            // values, add violations and change IsValid.
            var svr = new SettingsValidationResult(SettingsValidationResult.SettingsAre.Valid, settings.ToDictionary(e => e.Name.LocalName));
            ValidationRoutines.CheckSettingsFields(svr, Fields(), ts, new PresentableSection(ts.culture));
            return svr;
        }

        [Fact]
        public void ValidationRoutines_FillMissingValuesWithDefaults_AndReportBrokenOnes()
        {
            // TitelGroesse is empty and Refresh is missing, and both get their defaults. Extra is
            // still not added, as the assert below expects.
            var svr = Validate(new XElement("Typ", "Gauge"), new XElement("TitelGroesse", ""), new XElement("Ausrichtung", "1"));
            Assert.Equal(SettingsValidationResult.SettingsAre.Valid, svr.IsValid);
            Assert.Equal("12", svr.ValResultDict["TitelGroesse"].Value);
            Assert.Equal("false", svr.ValResultDict["Refresh"].Value);
            Assert.False(svr.ValResultDict.ContainsKey("Extra"));

            // Four violations are expected: Typ "Bar" is not an allowed value, 73 is above 72,
            // "yes" is not a bool and "x" is not a double. Ausrichtung "1" passes as before.
            svr = Validate(new XElement("Typ", "Bar"), new XElement("TitelGroesse", "73"), new XElement("Refresh", "yes"),
                new XElement("Faktor", "x"), new XElement("Ausrichtung", "1"));
            Assert.Equal(SettingsValidationResult.SettingsAre.NotValid, svr.IsValid);
            Assert.Equal(4, svr.ValidationViolation.Count);
            Assert.Contains(svr.ValidationViolation, v => v.StartsWith("'TitelGroesse'") && v.Contains("73"));
            Assert.Contains(svr.ValidationViolation, v => v.StartsWith("'Typ'") && v.Contains("Gauge"));

            var settings = new Dictionary<string, XElement> { { "Titel", new XElement("Titel", "A") }, { "SQL", new XElement("SQL", "old") } };
            var fromUi = new Dictionary<string, XElement> { { "SQL", new XElement("SQL", "new") } };
            // "Titel" is missing from the UI dictionary and is copied in. "SQL" is present there
            // and keeps the UI's "new" over the stored "old".
            ValidationRoutines.AddInvisibleSettingsToTempdict(settings, fromUi);
            Assert.Equal("A", fromUi["Titel"].Value);
            Assert.Equal("new", fromUi["SQL"].Value);
        }
    }
}
