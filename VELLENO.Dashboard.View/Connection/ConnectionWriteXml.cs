/*
 * Builds the XML element for one add-in connection, as the counterpart of ConnectionReadXml.
 * Setting element names come from SettingNames, and CryptTools encrypts the connection string and
 * the password.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.Settings;

namespace VELLENO.Dashboard.View.Connection
{
    /// <summary>
    /// Writes an add-in's connection as its "Connection" element, in the shape of the board's
    /// GlobalConnection element: the connection string and the password are encrypted.
    /// </summary>
    internal static class ConnectionWriteXml
    {
        internal static XElement WriteConnectionToXML(ConnectionInfo info)
        {
            CryptTools crypt = new CryptTools();
            Dictionary<PresentableSettings, string> names = SettingNames.GetPresentableSettingNames();
            // The outer element and its connection-string child are both named "Connection", so a
            // reader must start from the outer one. An empty password is written empty rather than
            // encrypted, and the reader returns it unchanged. Booleans are written in lower case
            // to match the reader's exact "true" test.
            return new XElement("Connection",
                new XElement(names[PresentableSettings.Provider], info.Provider.ToString()),
                new XElement("Connection", crypt.GetEncryptedConnectionString(info.ConnectionString)),
                new XElement("User", info.User ?? ""),
                new XElement("Password", string.IsNullOrEmpty(info.Password) ? "" : crypt.GetEncryptedString(info.Password)),
                new XElement("VellenoServer", info.Server ?? ""),
                new XElement(names[PresentableSettings.UseGlobalConnection], info.UseGlobalConnection ? "true" : "false"),
                new XElement(names[PresentableSettings.ErsteZeileHatSpaltennamen], info.FirstRowAreHeaders ? "true" : "false"));
        }
    }
}
