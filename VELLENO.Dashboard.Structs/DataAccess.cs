/*
 * Checks whether the settings in a ConnectionInfo reach a database and, for the VELLENO provider,
 * fills in the schema login that its connection string uses. PruefeConnection picks one test
 * method by connInfo.Provider, and each test opens a connection with that provider's client
 * library, catches its own exception type, shows the message in a modal MessageBox and returns
 * false. The Access, Excel and Text tests also ask OLE DB for the table list and fail with a
 * localized message when it is empty. The class keeps no state between calls.
 */
using System;
using System.Data;
using System.IO;
using System.Windows;
using System.Data.OracleClient;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.HelperClasses;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Structs
{
    public static class DataAccess
    {
        // Methode prüft, ob die Datenbankverbindung mit dem gegebenen
        // Server, dem gegebenen Nutzer und dem gegebenen Password zustande
        // kommt. Wenn nicht, dann zeige eine Fehlermeldung an.
        public static bool PruefeConnection(ConnectionInfo connInfo, TranslationSupport ts, StructsSection sec)
        {
            // A null ConnectionInfo fails quietly, with no message box.
            if (connInfo == null)
                return false;

            // ArgumentException, for example from a malformed connection string, and
            // InvalidOperationException, for example from an unregistered Jet provider, are caught
            // here. Each test method catches its own provider's exception type, and any other
            // exception type reaches the caller.
            try
            {
                // A Provider value not listed here reaches default and also returns false without
                // any message.
                switch (connInfo.Provider)
                {
                    case DataProvider.VELLENO:
                        return TestConnectionVELLENO(connInfo);
                    // Only the file-based tests receive ts and sec, because they are the only ones
                    // that build a localized message of their own.
                    case DataProvider.MSAccess:
                        return TestConnectionMsAccess(connInfo, ts, sec);
                    case DataProvider.MSSQL:
                        return TestConnectionMsSql(connInfo);
                    case DataProvider.Oracle:
                        return TestConnectionOracle(connInfo);
                    case DataProvider.Excel:
                        return TestConnectionExcel(connInfo, ts, sec);
                    case DataProvider.ODBC:
                        return TestConnectionOdbc(connInfo);
                    case DataProvider.MySql:
                        return TestConnectionMySql(connInfo);
                    case DataProvider.Text:
                        return TestConnectionText(connInfo, ts, sec);
                    default: { return false; }
                }
            }
            catch (ArgumentException ex)
            {
                ShowErrorMessage(ex, connInfo);
                return false;
            }
            catch (InvalidOperationException ex)
            {
                ShowErrorMessage(ex, connInfo);
                return false;
            }
        }

        /// <summary>
        /// Goes beyond opening the connection: it reads the session number, inserts a USER_SESSIONS
        /// row for it and deletes that row again, so a true result also shows that this login could
        /// insert and delete in that table.
        /// </summary>
        private static bool TestConnectionVELLENO(ConnectionInfo connInfo)
        {
            try
            {
                Log("");
                Log("Start TestConnectionVELLENO\tUser: " + connInfo.User);
                // The using block closes the connection on every exit, including an exception from
                // the insert or the delete.
                using (OracleConnection conn = new OracleConnection(connInfo.ConnectionString))
                {
                    OracleCommand cmd = new OracleCommand("SELECT USERENV('SESSIONID') sid FROM DUAL", conn);
                    conn.Open();
                    OracleDataReader dr = cmd.ExecuteReader();
                    Log("TestConnectionVELLENO ExecuteReader ausgeführt");
                    dr.Read();
                    Log("TestConnectionVELLENO Read() ausgeführt");
                    // The unboxing cast depends on OracleDataReader returning an Oracle NUMBER as
                    // decimal.
                    decimal sid = (decimal)dr["sid"];
                    Log("TestConnectionVELLENO SID gelesen: " + sid);
                    // Insert and delete use the same sid and user, so after both succeed no row
                    // from this test is left in USER_SESSIONS.
                    InsertSessionId(sid, connInfo.User, conn);
                    Log("TestConnectionVELLENO InsertSessionId ausgeführt");
                    DeleteSessionId(sid, connInfo.User, conn);
                    Log("TestConnectionVELLENO DeleteSessionId ausgeführt");
                }
            }
            catch (OracleException ex)
            {
                ShowErrorMessage(ex, connInfo);
                return false;
            }
            catch (ArgumentException ex)
            {
                ShowErrorMessage(ex, connInfo);
                return false;
            }
            catch (InvalidOperationException ex)
            {
                ShowErrorMessage(ex, connInfo);
                return false;
            }
            // True only when every step above ran. Exception types other than the three caught
            // here go to PruefeConnection.
            return true;
        }

        private static bool TestConnectionMsAccess(ConnectionInfo connInfo, TranslationSupport ts, StructsSection sec)
        {
            try
            {
                string connectionString;
                // The check is case-sensitive. A string that already names the Jet OLE DB provider
                // is used unchanged, and anything else is taken as a file path, so C:\db\a.mdb
                // becomes Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\db\a.mdb;Persist
                // Security Info=True.
                if (connInfo.ConnectionString.Contains("Provider=Microsoft.Jet.OLEDB"))
                    connectionString = connInfo.ConnectionString;
                else
                    connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connInfo.ConnectionString +
                                       ";Persist Security Info=True";

                using (var dbConnection = new OleDbConnection(connectionString))
                {
                    dbConnection.Open();
                    // The restriction array is catalog, schema, table name and table type, and
                    // only the type is set, so the rows are the tables of type TABLE and not views
                    // or system tables.
                    DataTable dataTable = dbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                    if (dataTable.Rows.Count == 0)
                    {
                        // The message shows connInfo.ConnectionString as it was passed in, not the
                        // string built above.
                        MessageBox.Show((ts.Get(sec.SectionName, sec.Keys.Data.DataAccessError)) + "\n\n" + connInfo.ConnectionString
                                        + "\n\n" + (ts.Get(sec.SectionName, sec.Keys.Data.DataAccessFile)),
                                        ts.Get(sec.SectionName, sec.Keys.Data.DataAccessHeader), MessageBoxButton.OK,
                                        MessageBoxImage.Hand);
                        return false;
                    }
                    return true;
                }
            }
            catch (OleDbException ex)
            {
                ShowErrorMessage(ex, connInfo);
                return false;
            }
        }

        private static bool TestConnectionMsSql(ConnectionInfo connInfo)
        {
            string sql = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE'";

            try
            {
                using (var conn = new SqlConnection(connInfo.ConnectionString))
                {
                    var cmd = new SqlCommand(sql, conn);
                    // Success means only that Open returned, because the command is built but not
                    // run; leaving the using block closes the connection.
                    conn.Open();
                    return true;
                }
            }
            catch (SqlException ex)
            {
                ShowErrorMessage(ex, connInfo);
                return false;
            }
        }

        private static bool TestConnectionOracle(ConnectionInfo connInfo)
        {
            string sql = "SELECT * FROM ALL_TABLES";

            try
            {
                using (var conn = new OracleConnection(connInfo.ConnectionString))
                {
                    var cmd = new OracleCommand(sql, conn);
                    // As in the SQL Server test, only Open is checked, and the ALL_TABLES query is
                    // never executed.
                    conn.Open();
                    return true;
                }
            }
            catch (OracleException ex)
            {
                ShowErrorMessage(ex, connInfo);
                return false;
            }
        }

        private static bool TestConnectionExcel(ConnectionInfo connInfo, TranslationSupport ts, StructsSection sec)
        {
            try
            {
                string connectionString;
                // Same rule as the Access test, but a bare path gets Extended Properties for Excel
                // 8.0, so C:\x\b.xls becomes Provider=Microsoft.Jet.OLEDB.4.0;Data
                // Source=C:\x\b.xls;Extended Properties="Excel 8.0;".
                if (connInfo.ConnectionString.Contains("Provider=Microsoft.Jet.OLEDB"))
                    connectionString = connInfo.ConnectionString;
                else
                    connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connInfo.ConnectionString +
                                       ";Extended Properties=\"Excel 8.0;\"";
                using (var dbConnection = new OleDbConnection(connectionString))
                {
                    dbConnection.Open();
                    DataTable dataTable = dbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                    if (dataTable.Rows.Count == 0)
                    {
                        MessageBox.Show((ts.Get(sec.SectionName, sec.Keys.Data.DataAccessError)) + "\n\n" + connInfo.ConnectionString
                                    + "\n\n" + (ts.Get(sec.SectionName, sec.Keys.Data.DataAccessFile)), 
                            ts.Get(sec.SectionName, sec.Keys.Data.DataAccessHeader), MessageBoxButton.OK, MessageBoxImage.Hand);
                        return false;
                    }
                }
                return true;
            }
            catch (OleDbException ex)
            {
                ShowErrorMessage(ex, connInfo);
                return false;
            }
        }

        private static bool TestConnectionOdbc(ConnectionInfo connInfo)
        {
            try
            {
                string connectionString;
                // Case-sensitive check: a string already containing Dsn= is kept, and anything
                // else is read as a data source name, so Reports becomes Dsn=Reports, while a
                // string written with DSN= in capitals would still get the prefix.
                if (connInfo.ConnectionString.Contains("Dsn="))
                    connectionString = connInfo.ConnectionString;
                else
                    connectionString = "Dsn=" + connInfo.ConnectionString;

                using (var dbConnection = new OdbcConnection(connectionString))
                {
                    dbConnection.Open();
                }
                return true;
            }
            catch (OdbcException ex)
            {
                ShowErrorMessage(ex, connInfo);
                return false;
            }
        }

        private static bool TestConnectionMySql(ConnectionInfo connInfo)
        {
            try
            {
                // The MySQL connection string is passed unchanged, and only Open is tested.
                using (var cn = new MySqlConnection(connInfo.ConnectionString))
                {
                    cn.Open();
                }
                return true;
            }
            catch (MySqlException ex)
            {
                ShowErrorMessage(ex, connInfo);
                return false;
            }
        }

        private static bool TestConnectionText(ConnectionInfo connInfo, TranslationSupport ts, StructsSection sec)
        {
            try
            {
                // Here connInfo.ConnectionString is a file path: the Jet text driver opens its
                // directory as the data source and treats files as tables, with
                // semicolon-delimited fields. For C:\data\a.csv the source is C:\data\ and the
                // table is a.csv.
                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + Path.GetDirectoryName(connInfo.ConnectionString) + "\\\";Extended Properties=\"text;FMT=Delimited(;)\"";

                using (var dbConnection = new OleDbConnection(connectionString))
                {
                    dbConnection.Open();
                    // Restricting the table name to the file name makes the row count zero when
                    // that file is not found in the directory.
                    DataTable dataTable = dbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, Path.GetFileName(connInfo.ConnectionString), "TABLE" });
                    if (dataTable.Rows.Count == 0)
                    {
                        MessageBox.Show((ts.Get(sec.SectionName, sec.Keys.Data.DataAccessError)) + "\n\n" + connInfo.ConnectionString
                                    + "\n\n" + (ts.Get(sec.SectionName, sec.Keys.Data.DataAccessFile)),
                            ts.Get(sec.SectionName, sec.Keys.Data.DataAccessHeader), MessageBoxButton.OK, MessageBoxImage.Hand);
                        return false;
                    }
                }
                return true;
            }
            catch (OleDbException ex)
            {
                ShowErrorMessage(ex, connInfo);
                return false;
            }
        }

        /// <summary>
        /// Returns true only when Login returns a non-empty schema password and VerifyUserPassword
        /// then accepts it. It writes into info: on success Scheme, SchemePassword and
        /// ConnectionString are all set; when verification fails, Scheme and SchemePassword stay
        /// set but ConnectionString keeps its old value; on an empty or null password info is left
        /// unchanged.
        /// </summary>
        public static bool BuildInfoForVellenoProviderWithOrWithoutScheme(ConnectionInfo info)
        {
            bool result = false;
            Login vellenoLogin = new Login();
            string schemaPassword = "";

            //Passwort aus der Datenbank holen
            try
            {
                schemaPassword = vellenoLogin.GetSchemaPassword(info.Server, info.User, info.Password);
            }
            catch (OracleException)
            {
                // The OracleException is rethrown unchanged, so a failure here reaches the caller
                // instead of becoming false.
                throw;
            }


            //Wenn es ein PW zurück kommmt, dann steht fest, dass die Datenbankverbindung
            //zustandegekommen ist und dass genau ein Sheme für diesen Benutzernamen
            //in der Datenbank existiert. Deshalb kann das Schema automatisch gesetzt werden.
            //Falls das PW "" ist, dann gibt es 0 oder mehr als 1 Scheme für den Benutzer.
            if (schemaPassword != null && schemaPassword != "")
            {
                info.SchemePassword = schemaPassword;
                // This fixed scheme becomes the User ID in BuildIMSwareConnectionString.
                info.Scheme = "VELLENO";

                if (vellenoLogin.VerifyUserPassword(info.Server, info.User, info.Password, info.SchemePassword))
                {
                    info.ConnectionString = BuildIMSwareConnectionString(info);
                    result = true;
                }
            }
            return result;
        }

        private static OracleType GetSessionId(OracleConnection conn)
        {
            OracleCommand cmd = new OracleCommand("userenv", conn);
            cmd.CommandType = CommandType.StoredProcedure;
            OracleParameter param = new OracleParameter("RETURN_VALUE", OracleType.Number);
            param.Direction = ParameterDirection.ReturnValue;
            cmd.Parameters.Add(param);

            param = new OracleParameter("IN_MESSAGE", OracleType.VarChar);
            param.Value = "SESSIONID";
            param.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(param);

            cmd.ExecuteNonQuery();
            return (OracleType)cmd.Parameters["RETURN_VALUE"].Value;
        }

        private static void InsertSessionId(decimal sid, string user, OracleConnection conn)
        {
            // sid is written into the SQL text, and the same number fills both SID and SIDS, so
            // sid 4711 gives VALUES (4711,4711, :sidUser). The user name goes in as a bind
            // variable, and a null user is sent as DBNull.
            string sql = "insert into USER_SESSIONS(SID, SIDS, SID_USERNAME) VALUES (" + sid + "," + sid +
                         ", :sidUser)";
            OracleCommand cmd = new OracleCommand(sql, conn);
            cmd.Parameters.Add(new OracleParameter("sidUser", OracleType.VarChar) { Value = (object)user ?? DBNull.Value });
            cmd.ExecuteNonQuery();
        }

        private static void DeleteSessionId(decimal sid, string user, OracleConnection conn)
        {
            // Matching both SID and SID_USERNAME limits the delete to the row that InsertSessionId
            // added for this user and session.
            string sql = "delete from VELLENO.USER_SESSIONS where VELLENO.USER_SESSIONS.SID = " + sid +
                         " and VELLENO.USER_SESSIONS.SID_USERNAME = :sidUser";
            OracleCommand cmd = new OracleCommand(sql, conn);
            cmd.Parameters.Add(new OracleParameter("sidUser", OracleType.VarChar) { Value = (object)user ?? DBNull.Value });
            cmd.ExecuteNonQuery();
        }

        private static void ShowErrorMessage(Exception e, ConnectionInfo connInfo)
        {
            // The caption and text are fixed German strings rather than translated ones, and the
            // same text with e.Message is passed to Log.
            MessageBox.Show("Fehler beim Öffnen der Datenbankverbindung:\n\n"
                + e.Message, "Verbindung testen",
                            MessageBoxButton.OK, MessageBoxImage.Hand);
            Log("Fehler beim Öffnen der Datenbankverbindung:\n\n"
                + e.Message);
        }

        /// <summary>
        /// Logs in as the schema, not as the user. For example, Server ORCL and SchemePassword pw
        /// give "Data Source=ORCL;User ID=VELLENO;Password=pw;Unicode=True".
        /// </summary>
        public static string BuildIMSwareConnectionString(ConnectionInfo info)
        {
            // Null members concatenate as empty strings, so a missing SchemePassword yields
            // Password=; in the result.
            return "Data Source=" + info.Server + ";User ID=" + info.Scheme + ";Password=" + info.SchemePassword + ";Unicode=True";
        }

        public static void Log(string message)
        {
            // log is a local false, so as the code stands every call returns without writing. When
            // it is true, each call appends the message, a tab and the local time to logging.txt,
            // which is resolved against the process's current directory and created if needed.
            bool log = false;
            if (log)
            {
                StreamWriter sw = File.AppendText("logging.txt");
                sw.WriteLine(message + "\t" + DateTime.Now.ToLongTimeString());
                sw.Flush();
                sw.Close();
            }
        }
    }
}
