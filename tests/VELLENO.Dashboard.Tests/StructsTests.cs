/*
 * Checks data-layer helpers: a connection test against the local MySQL and ODBC databases, the
 * provider names each edition offers and their conversions, and saving, reloading and applying a
 * nested filter to DataRows. It also checks encrypting, decrypting and masking connection strings
 * with CryptTools, and that two text sections carry the same keys in English and German.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using Telerik.Windows.Data;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.DataFilter;
using VELLENO.Dashboard.Structs.Editions;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;
using Xunit;

namespace VELLENO.Dashboard.Tests
{
    public class StructsTests
    {
        [Theory]
        [InlineData(DataProvider.MySql)]
        [InlineData(DataProvider.ODBC)]
        public void DataAccess_PruefeConnection_ReachesTheLocalDatabase(DataProvider provider)
        {
            var ts = new TranslationSupport(new TranslationSupportArguments("nohost", "user", "pwd", "en"));
            var info = new ConnectionInfo(Edition.Professional, ts)
            {
                Provider = provider,
                ConnectionString = provider == DataProvider.MySql ? TestDatabase.MySql : TestDatabase.Odbc
            };

            Assert.True(DataAccess.PruefeConnection(info, ts, new StructsSection(ts.culture)));
        }

        [Fact]
        public void ProviderNames_FollowTheEdition()
        {
            // Standard offers only "IMSware", Express offers seven providers, and Professional
            // offers eight.
            Assert.Equal(new[] { "IMSware" }, new ProviderNames(Edition.Standard).GetNames());
            Assert.Equal(new[] { "Oracle", "MS SQL-Server", "MS Access", "MS Excel", "ODBC", "MySQL", "Text" }, new ProviderNames(Edition.Express).GetNames());
            Assert.Equal(8, new ProviderNames(Edition.Professional).GetNames().Count);

            var express = new ProviderNames(Edition.Express);
            Assert.Equal("MySQL", express[DataProvider.MySql]);
            // In Express the VELLENO provider shows as "MS Access", and an unknown name maps to
            // MSAccess.
            Assert.Equal("MS Access", express[DataProvider.VELLENO]);
            Assert.Equal(DataProvider.ODBC, express["ODBC"]);
            Assert.Equal(DataProvider.MSAccess, express["unknown"]);
            Assert.Equal("MS SQL-Server", express.GetUINameForProviderString("MSSQL"));

            // The numeric string "6" is MySql in Express but VELLENO in Standard, so numbers
            // depend on the edition. Names such as "Text" parse directly, and an unknown name
            // throws ArgumentException.
            Assert.Equal(DataProvider.MySql, ProviderTools.GetProviderFromString("6", Edition.Express));
            Assert.Equal(DataProvider.MSAccess, ProviderTools.GetProviderFromString("0", Edition.Express));
            Assert.Equal(DataProvider.VELLENO, ProviderTools.GetProviderFromString("6", Edition.Standard));
            Assert.Equal(DataProvider.Text, ProviderTools.GetProviderFromString("Text", Edition.Express));
            Assert.Equal("MySql", ProviderTools.GetProviderStringFromString("6", Edition.Professional));
            Assert.Equal("MSAccess", ProviderTools.GetProviderStringFromString("0", Edition.Express));
            Assert.Throws<ArgumentException>(() => ProviderTools.GetProviderFromString("NoSuchProvider", Edition.Professional));
        }

        /// <summary>
        /// Four rows, including the lower-case "apricot" and a row whose Name is DBNull, to
        /// exercise case-insensitive matching and null names.
        /// </summary>
        static DataTable Articles()
        {
            var table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Amount", typeof(int));
            table.Rows.Add("Apple", 5);
            table.Rows.Add("apricot", 20);
            table.Rows.Add("Banana", 12);
            table.Rows.Add(DBNull.Value, 30);
            return table;
        }

        static FilterDescriptor Condition(string member, Type type, FilterOperator op, object value)
        {
            return new FilterDescriptor { Member = member, MemberType = type, Operator = op, Value = value };
        }

        static string[] Names(IEnumerable<DataRow> rows)
        {
            // "as string" turns DBNull into null, so the row without a name shows as "(null)".
            return rows.Select(r => r["Name"] as string ?? "(null)").ToArray();
        }

        [Fact]
        public void DataFilterExtensions_SavedFilterReadsBackAndKeepsExactlyTheMatchingRows()
        {
            // The filter reads (Name starts with "ap" AND Amount > 10) OR Amount <= 5, plus a
            // descriptor without a Value that tests nothing; the reloaded filter is expected to
            // hold only the first two entries.
            var filter = new CompositeFilterDescriptorCollection { LogicalOperator = FilterCompositionLogicalOperator.Or };
            var both = new CompositeFilterDescriptorCollection();
            both.Add(Condition("Name", typeof(string), FilterOperator.StartsWith, "ap"));
            both.Add(Condition("Amount", typeof(int), FilterOperator.IsGreaterThan, 10));
            filter.Add(both);
            filter.Add(Condition("Amount", typeof(int), FilterOperator.IsLessThanOrEqualTo, 5));
            filter.Add(new FilterDescriptor { Member = "Name", MemberType = typeof(string) });

            XDocument saved = filter.GetXDocument<DataRow>();
            CompositeFilterDescriptorCollection loaded = XDocument.Parse(saved.ToString()).GetFilterDescriptorCollection();

            Assert.Equal(FilterCompositionLogicalOperator.Or, loaded.LogicalOperator);
            Assert.Equal(2, loaded.Count);
            var loadedBoth = (CompositeFilterDescriptorCollection)loaded[0];
            Assert.Equal(FilterCompositionLogicalOperator.And, loadedBoth.LogicalOperator);
            Assert.Equal(both.Select(d => d.ToString()), loadedBoth.Select(d => d.ToString()));
            Assert.Equal(filter[1].ToString(), loaded[1].ToString());
            // The value reads back as the int 10, not as the text "10".
            Assert.Equal(10, ((FilterDescriptor)loadedBoth[1]).Value);

            // Apple: "ap" matches regardless of case but 5 > 10 fails, while 5 <= 5 keeps the row.
            // apricot: "ap" and 20 > 10 both hold. Banana fails both parts (12). The DBNull row
            // has no name to start with "ap", and 30 <= 5 fails.
            Assert.Equal(new[] { "Apple", "apricot" }, Names(Articles().AsEnumerable().Filter(loaded)));
            Assert.Equal(new[] { "apricot" }, Names(Articles().AsEnumerable().Filter(loadedBoth)));
            // An empty filter keeps all four rows, including the one whose Name is DBNull.
            Assert.Equal(4, Articles().AsEnumerable().Filter(new CompositeFilterDescriptorCollection()).Count());
        }

        [Fact]
        public void CryptTools_RoundTripsAndMasksThePassword()
        {
            // The password text "sa" also occurs in the server and the user: only its value is masked.
            const string connection = "Server=dbsa;Database=sales;Uid=sa;Pwd=sa";
            var ts = new TranslationSupport(new TranslationSupportArguments("nohost", "user", "pwd", "en"));
            CryptTools crypt = new ConnectionInfo(DataProvider.MySql, connection, false, false, Edition.Professional, null, ts).CryptTools;

            // The database name must not appear in the encrypted text. A fresh CryptTools can
            // decrypt it, so decryption does not depend on the instance that encrypted.
            string encrypted = crypt.GetEncryptedConnectionString(connection);
            Assert.DoesNotContain("sales", encrypted);
            Assert.Equal(connection, new CryptTools().GetDecryptedConnectionString(encrypted));
            Assert.Equal("geheim", new CryptTools().GetDecryptedString(crypt.GetEncryptedString("geheim")));
            Assert.Equal("", new CryptTools().GetDecryptedString(""));
            // Decrypting text that was never encrypted throws CryptographicException instead of
            // returning it.
            Assert.Throws<System.Security.Cryptography.CryptographicException>(() => crypt.GetDecryptedString(connection));

            string masked = crypt.GetMaskedConnectionString(connection);
            // Only the Pwd value is replaced, by seven asterisks even though "sa" has two
            // characters; "dbsa" and "Uid=sa" stay as they are.
            Assert.Equal("Server=dbsa;Database=sales;Uid=sa;Pwd=*******", masked);
            Assert.Equal("sa", CryptTools.GetPassFromConnectionString(connection));
            // A copy of the original CryptTools restores the password, while one built from the
            // masked string throws CryptographicException.
            Assert.Equal(connection, new CryptTools(crypt).GetUnmaskedConnectionString(masked));
            Assert.Throws<System.Security.Cryptography.CryptographicException>(
                () => new CryptTools(masked, DataProvider.MySql, false).GetUnmaskedConnectionString(masked));
        }

        [Theory]
        [InlineData("Dashboard.Structs")]
        [InlineData("Dashboard.Contracts.Presentable")]
        public void TextSections_CarryTheSameKeysInBothCultures(string section)
        {
            // Picks the section class by name, so one theory covers both sections.
            Func<string, Dictionary<string, string>> defaults = culture => section == "Dashboard.Structs"
                ? new StructsSection(culture).GetDefaults()
                : new PresentableSection(culture).GetDefaults();

            Dictionary<string, string> english = defaults("en_GB"), german = defaults("de_DE");
            Assert.NotEmpty(english);
            // Keys are sorted before comparing, so only the key sets must match; their order and
            // the translated values may differ.
            Assert.Equal(english.Keys.OrderBy(k => k), german.Keys.OrderBy(k => k));
        }
    }
}
