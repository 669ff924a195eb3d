/*
 * Checks that connection settings survive a round trip through the add-in XML writer and reader.
 * Neither the connection-string password nor the user password may appear as plain text in the
 * written XML, yet reading must restore both. A bare AddIn element must read back as using the
 * global connection.
 */
using System.Xml.Linq;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.Editions;
using VELLENO.Dashboard.View.Connection;
using VELLENO.SelvoTix.MLS;
using Xunit;

namespace VELLENO.Dashboard.Tests
{
    public class ViewTests
    {
        [Fact]
        public void AddinConnection_WrittenAndReadBack_IsTheSame_WithoutClearPasswords()
        {
            var ts = new TranslationSupport(new TranslationSupportArguments("nohost", "user", "pwd", "en"));
            var info = new ConnectionInfo(Edition.Professional, ts)
            {
                Provider = DataProvider.MySql,
                ConnectionString = "Server=db;Uid=sa;Pwd=s3cret",
                User = "anna",
                Password = "geheim",
                Server = "ORCL",
                UseGlobalConnection = false,
                FirstRowAreHeaders = true
            };

            // Converting to a string and parsing again makes the reader work from serialized text
            // rather than from the writer's own element.
            XElement written = XElement.Parse(ConnectionWriteXml.WriteConnectionToXML(info).ToString());
            Assert.DoesNotContain("s3cret", written.ToString());
            Assert.DoesNotContain("geheim", written.ToString());

            ConnectionInfo read = ConnectionReadXml.ReadXmlToConnection(written, Edition.Professional, ts).ConnectionInfo;
            Assert.Equal(DataProvider.MySql, read.Provider);
            // Reading must rebuild the whole string, including its password part, which the
            // written text lacked.
            Assert.Equal(info.ConnectionString, read.ConnectionString);
            Assert.Equal("anna", read.User);
            Assert.Equal("geheim", read.Password);
            Assert.Equal("ORCL", read.Server);
            Assert.False(read.UseGlobalConnection);
            Assert.True(read.FirstRowAreHeaders);

            // With no settings present, the reader must report the global connection, the opposite
            // of the false value tested above.
            Assert.True(ConnectionReadXml.ReadXmlToConnection(new XElement("AddIn"), Edition.Professional, ts).ConnectionInfo.UseGlobalConnection);
        }
    }
}
