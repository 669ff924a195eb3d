/*
 * Rebuilds a ConnectionInfo from the XML that ConnectionWriteXml produces, reading each child of
 * the given element by name. Setting element names come from SettingNames. The connection string
 * and the password pass through Decrypt, which falls back to the stored text when decryption
 * fails.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml.Linq;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.Editions;
using VELLENO.Dashboard.Structs.Settings;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.View.Connection
{
    /// <summary>
    /// The connection read from an add-in element.
    /// </summary>
    internal class ReadConnectionResult
    {
        public ConnectionInfo ConnectionInfo { get; set; }
    }

    /// <summary>
    /// Reads what ConnectionWriteXml writes. A value that was stored unencrypted is taken as it is;
    /// an add-in without connection data uses the global connection.
    /// </summary>
    internal static class ConnectionReadXml
    {
        /// <summary>
        /// Expects the outer element, whose children include one that is also named "Connection". A
        /// missing child reads as an empty string, and a missing provider element leaves the
        /// provider that the ConnectionInfo constructor set.
        /// </summary>
        internal static ReadConnectionResult ReadXmlToConnection(XElement element, Edition edition, TranslationSupport ts)
        {
            CryptTools crypt = new CryptTools();
            Dictionary<PresentableSettings, string> names = SettingNames.GetPresentableSettingNames();
            ConnectionInfo info = new ConnectionInfo(edition, ts);

            if (element.Element(names[PresentableSettings.Provider]) != null)
                info.Provider = ProviderTools.GetProviderFromString(element.Element(names[PresentableSettings.Provider]).Value, edition);
            info.ConnectionString = Decrypt(crypt, (string)element.Element("Connection") ?? "");
            info.User = (string)element.Element("User") ?? "";
            info.Password = Decrypt(crypt, (string)element.Element("Password") ?? "");
            info.Server = (string)element.Element("VellenoServer") ?? "";
            XElement useGlobal = element.Element(names[PresentableSettings.UseGlobalConnection]);
            // A missing element means the global connection is used. Otherwise only the exact text
            // "true" turns it on, so "True" reads as false.
            info.UseGlobalConnection = useGlobal == null || useGlobal.Value == "true";
            info.FirstRowAreHeaders = (string)element.Element(names[PresentableSettings.ErsteZeileHatSpaltennamen]) == "true";

            return new ReadConnectionResult() { ConnectionInfo = info };
        }

        private static string Decrypt(CryptTools crypt, string value)
        {
            // Empty input skips the decryptor. A CryptographicException is taken to mean plain
            // stored text, and that text is returned unchanged.
            if (value == "")
                return value;
            try
            {
                return crypt.GetDecryptedString(value);
            }
            catch (CryptographicException)
            {
                return value;
            }
        }
    }
}
