/*
 * Runs a query through one of several providers, keeps the result in a DataSet and maintains a
 * filtered view of its first table for display and export. FetchData needs SetConnectionInfo
 * first; it checks the query text, dispatches on the provider, then rebuilds DataColumns, and a
 * provider error clears the data and surfaces as DataException. Filters registered by Guid are
 * merged into one collection and reapplied on each add or remove. StartFiltering reapplies them
 * after a fetch, because FetchData never updates viewDataFiltered. ExportData writes a copy made
 * by CleanUpDataTable to the clipboard, a CSV file or an XML file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

using VELLENO.Dashboard.Controls.FontPicker;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.DataFilter;
using VELLENO.Dashboard.Structs.Export;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using Telerik.Windows.Data;

namespace VELLENO.Dashboard.Contracts.Presentable
{
    /// <summary>
    /// Fetching, filtering and exporting all read and replace the same instance fields, so calls on
    /// one instance go one after another and each fetch replaces the previous result.
    /// </summary>
    public class BasicDB
    {
        /// <summary>
        /// Column names of the first result table, rebuilt by RefreshColumnHeaders after each
        /// dispatch in FetchData; left as they were when a fetch throws.
        /// </summary>
        public List<string> DataColumns { get; set; }
        /// <summary>
        /// Query text run by FetchData; an empty string or text that IsSQLSafe rejects clears the
        /// current result instead of running.
        /// </summary>
        public string SQLString { get; set; }
        /// <summary>
        /// Null until SetConnectionInfo is called; while it is null, FetchData clears the result,
        /// each fetch method does nothing and GetTcpIpPort returns 4000.
        /// </summary>
        private ConnectionInfo connectionInfo { get; set; }
        public void SetConnectionInfo(ConnectionInfo connectionInfo)
        {
            this.connectionInfo = connectionInfo;
        }


        /// <summary>
        /// Last fetched result, of which only Tables[0] is read. Null before the first fetch, after
        /// an empty or rejected query, after a fetch without connection info and after a provider
        /// error.
        /// </summary>
        private DataSet viewDaten;
        /// <summary>
        /// Holds one of three things: the very same object as viewDaten.Tables[0] when no filter
        /// applies, a new table of copied matching rows, or an empty schema-only clone when nothing
        /// matched. Null until first assigned.
        /// </summary>
        public DataTable viewDataFiltered;

        /// <summary>
        /// Combined filter rebuilt from filters by BuildAndApplyResultingFilter; FilterData applies
        /// this collection, not the dictionary.
        /// </summary>
        private CompositeFilterDescriptorCollection filter = new CompositeFilterDescriptorCollection();
        /// <summary>
        /// One filter collection per Guid; registering a Guid again replaces its entry, so each
        /// source contributes at most one collection.
        /// </summary>
        private Dictionary<Guid, CompositeFilterDescriptorCollection> filters = new Dictionary<Guid, CompositeFilterDescriptorCollection>();

        TranslationSupport ts;
        PresentableSection sec;


        /// <summary>
        /// ts and sec are read only by ExportData; DataColumns starts empty.
        /// </summary>
        public BasicDB(TranslationSupport translationSupport, PresentableSection presentableSection)
        {
            DataColumns = new List<string>();
            ts = translationSupport;
            sec = presentableSection;
        }


        /// <summary>
        /// Bind values for the :obj_id and :proc_id placeholders; they must be set before
        /// FetchDataVelleno or FetchDataOracle gets a query whose text contains either name.
        /// </summary>
        private VellenoWareSelectParameters vellenoWareSelectParameters;
        public void SetVellenoWareParameters(VellenoWareSelectParameters vellenoWareSelectParameters)
        {
            this.vellenoWareSelectParameters = vellenoWareSelectParameters;
        }

        /// <summary>
        /// Remove comes before Add because Dictionary.Add throws on an existing key; the combined
        /// filter is then rebuilt and applied at once.
        /// </summary>
        public void AddDataFilter(FilterProperties filter)
        {
            if (filters.ContainsKey(filter.Guid))
            {
                filters.Remove(filter.Guid);
            }
            filters.Add(filter.Guid, filter.Filter);
            BuildAndApplyResultingFilter();
        }


        /// <summary>
        /// An unknown Guid is ignored and nothing is reapplied.
        /// </summary>
        public void RemoveDataFilter(FilterProperties filter)
        {
            if (filters.ContainsKey(filter.Guid))
            {
                filters.Remove(filter.Guid);
                BuildAndApplyResultingFilter();
            }
        }

        /// <summary>
        /// Rebuilds the combined collection from every registered filter. With none left,
        /// viewDataFiltered is pointed back at the unfiltered first table, but only when both it
        /// and viewDaten already exist; otherwise FilterData runs.
        /// </summary>
        private void BuildAndApplyResultingFilter()
        {
            this.filter.Clear();

            foreach (KeyValuePair<Guid, CompositeFilterDescriptorCollection> filter in filters)
            {
                // Each registered collection is added whole as one entry of the combined
                // collection.
                this.filter.Add(filter.Value);
            }
            if (filters.Count == 0)
            {
                if ((viewDataFiltered != null) && (viewDaten != null))
                {
                    if (viewDaten.Tables[0] != null)
                    {
                        // Only the reference is compared and assigned: the unfiltered table is
                        // reused, not copied, so edits through viewDataFiltered then reach
                        // viewDaten as well.
                        if (viewDataFiltered != viewDaten.Tables[0])
                        {
                            viewDataFiltered = viewDaten.Tables[0];
                        }
                    }
                }
            }
            else
            {
                FilterData();
            }
        }


        /// <summary>
        /// Does nothing without a result. With filters it builds a new table from the rows that
        /// pass; with none it shares the first table of viewDaten.
        /// </summary>
        private void FilterData()
        {
            if (viewDaten != null)
            {
                if ((filter != null) && (filter.Count > 0))
                {
                    try
                    {
                        // CopyToDataTable throws InvalidOperationException when no row passes, so
                        // that case lands in the catch below and yields an empty table with the
                        // same columns.
                        viewDataFiltered = viewDaten.Tables[0].AsEnumerable().Filter(filter).CopyToDataTable<DataRow>();
                    }
                    catch (InvalidOperationException)
                    {
                        viewDataFiltered = viewDaten.Tables[0].Clone();
                    }
                    catch (ArgumentException)
                    {
                        // An ArgumentException raised while filtering or copying is handled the
                        // same way, so it shows as an empty table rather than an error.
                        viewDataFiltered = viewDaten.Tables[0].Clone();
                    }
                }
                else
                {
                    // No filter: the result table itself is shared instead of being copied.
                    viewDataFiltered = viewDaten.Tables[0];
                }
            }
        }


        /// <summary>
        /// Public entry that reapplies the current combined filter; it is needed after FetchData,
        /// because a new result is not filtered on its own.
        /// </summary>
        public void StartFiltering()
        {
            FilterData();
        }


        /// <summary>
        /// Exports viewDataFiltered, not the raw result. Both it and viewDaten must be non-null,
        /// else a message box is shown and nothing is exported.
        /// </summary>
        public void ExportData(ExportFormatData format)
        {
            if (viewDaten != null)
            {
                if (viewDataFiltered != null)
                {
                    if (format == ExportFormatData.Clipboard)
                    {
                        // Clipboard text has a header line and one line per row; every value, the
                        // last one included, is followed by ';' and nothing is quoted. Example:
                        // columns A and B with the row 1, x give A;B; and then 1;x;.
                        DataTable m_view = CleanUpDataTable(viewDataFiltered);

                        StringBuilder output = new StringBuilder();
                        foreach (DataColumn col in m_view.Columns)
                        {
                            output.Append(col.ColumnName + ";");
                        }
                        output.Append(Environment.NewLine);

                        foreach (DataRow row in m_view.Rows)
                        {
                            for (int i = 0; i < m_view.Columns.Count; i++)
                            {
                                // Values go through ToString, so DBNull in a non-double column
                                // gives an empty field and numbers and dates follow the current
                                // culture.
                                output.Append(row[i].ToString() + ";");
                            }
                            output.Append(Environment.NewLine);
                        }

                        if (output.ToString() != null)
                        {
                            Clipboard.SetText(output.ToString());
                        }
                    }
                    else
                    {
                        SaveFileDialog saveFileDialog = new SaveFileDialog();

                        if (format == ExportFormatData.Csv)
                        {
                            saveFileDialog.Filter = ts.Get(sec.SectionName, sec.Keys.Global.FileDialogFilterCsv) + "|*.csv";
                        }
                        else if (format == ExportFormatData.Xml)
                        {
                            saveFileDialog.Filter = ts.Get(sec.SectionName, sec.Keys.Global.FileDialogFilterXml) + "|*.xml";
                        }

                        // ShowDialog returns a nullable bool; false on cancel skips the whole
                        // export, so no copy is built and no file is written.
                        if ((bool)saveFileDialog.ShowDialog())
                        {
                            DataTable m_view = CleanUpDataTable(viewDataFiltered);

                            StringBuilder output = new StringBuilder();


                            switch (format)
                            {
                                case ExportFormatData.Csv:
                                    foreach (DataColumn col in m_view.Columns)
                                    {
                                        // Header names are quoted for CSV; a value is quoted only
                                        // when it holds the separator, a quote or a line break.
                                        // Quotes inside are doubled.
                                        output.Append("\"" + col.ColumnName.Replace("\"", "\"\"") + "\";");
                                    }
                                    // Drops the ';' after the last header name: columns A and B
                                    // give "A";"B". Data rows below keep a trailing ';' after
                                    // their last value.
                                    output.Remove(output.Length -1, 1);
                                    output.Append(Environment.NewLine);

                                    foreach (DataRow row in m_view.Rows)
                                    {
                                        for (int i = 0; i < m_view.Columns.Count; i++)
                                        {
                                            string value = row[i].ToString();
                                            // Example: the value 5;6 becomes "5;6", and say "hi"
                                            // becomes "say ""hi"""; a plain value such as 12.5 is
                                            // written as is.
                                            if (value.IndexOfAny(new char[] { ';', '"', '\r', '\n' }) > -1)
                                            {
                                                value = "\"" + value.Replace("\"", "\"\"") + "\"";
                                            }
                                            output.Append(value + ";");
                                        }
                                        output.Append(Environment.NewLine);
                                    }
                                    break;
                                case ExportFormatData.Xml:
                                    // Each row becomes an <item> element, and each column becomes
                                    // a child element named after the column (encoded to a valid
                                    // XML name), holding the escaped value.
                                    output.Append("<DashboardDaten>" + Environment.NewLine);

                                    foreach (DataRow row in m_view.Rows)
                                    {
                                        output.Append("\t<item>" + Environment.NewLine);
                                        for (int i = 0; i < m_view.Columns.Count; i++)
                                        {
                                            // EncodeLocalName escapes characters that XML names do
                                            // not allow, so a column named Order Date becomes
                                            // Order_x0020_Date; a row with Id 7 then gives
                                            // <Id>7</Id> inside its item.
                                            string name = System.Xml.XmlConvert.EncodeLocalName(m_view.Columns[i].ColumnName);
                                            // SecurityElement.Escape replaces <, >, &, " and '
                                            // with entities, so markup characters in values end up
                                            // as text.
                                            output.Append("\t\t<" + name + ">" + System.Security.SecurityElement.Escape(row[i].ToString()) + "</" + name + ">" + Environment.NewLine);
                                        }
                                        output.Append("\t\t</item>" + Environment.NewLine);
                                    }
                                    output.Append("</DashboardDaten>");
                                    break;
                            }

                            // Writing data to file
                            try
                            {
                                // false overwrites an existing file; the text is written as UTF-8,
                                // the StreamWriter default, and the XML gets no declaration.
                                using (StreamWriter sw = new StreamWriter(saveFileDialog.FileName, false))
                                {
                                    sw.Write(output.ToString());
                                }
                                MessageBox.Show("Daten wurden exportiert nach:\n" + saveFileDialog.FileName);
                            }
                            catch (Exception err) when (err is IOException || err is UnauthorizedAccessException)
                            {
                                // Only these two exception types become an error box; any other
                                // exception from writing propagates to the caller.
                                MessageBox.Show(ts.Get(sec.SectionName, sec.Keys.Global.SaveFailedMessage) + ":\n\n" + err.Message, ts.Get(sec.SectionName, sec.Keys.Global.ApplicationTitle), MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Keine Daten vorhanden!");
                }
            }
            else
            {
                MessageBox.Show("Keine Daten vorhanden!");
            }
        }


        /// <summary>
        /// Returns a new table for export; the caller's table and its rows are not changed.
        /// </summary>
        private System.Data.DataTable CleanUpDataTable(DataTable input)
        {
            // Works on a copy of the input view (its sort and row filter applied), so the zeros
            // below never reach the caller's table.
            input = input.DefaultView.ToTable();
            // Only column name and data type carry over; keys, default values and expressions of
            // the input are not copied.
            DataTable m_view = new DataTable(input.TableName);
            DataRow row = null;

            for (int i = 0; i < input.Columns.Count; i++)
            {
                m_view.Columns.Add(input.Columns[i].ColumnName, input.Columns[i].DataType);

                // Double columns get DBNull replaced by "0" in the copy, so the export shows 0
                // while the filtered view keeps its nulls.
                bool dataTypeIsDouble = input.Columns[i].DataType == typeof(double);
                // Workaround fuer Fehler: "Wert DBNull kann nicht in type double konvertiert werden."
                foreach (DataRow r in input.Rows)
                {
                    if (dataTypeIsDouble)
                    {
                        if (r[i] is System.DBNull)
                        {
                            // The text "0" is stored as the double 0 by the typed column, so
                            // ToString later yields "0" for it.
                            r[i] = "0";
                        }
                    }
                }
            }
            // The copy was taken through DefaultView, so any sort or row filter set on the input
            // view decides the order and content of the export.
            foreach (DataRowView rowView in input.DefaultView)
            {
                // NewRow fills each cell with its column default, DBNull here, and that value
                // stays in any cell skipped below.
                row = m_view.NewRow();
                for (int i = 0; i < input.Columns.Count; i++)
                {
                    // Each non-empty value is copied as its ToString text, which the typed column
                    // converts back on assignment; empty text leaves the cell DBNull.
                    if (rowView[i].ToString() != "")
                        row[i] = rowView[i].ToString();
                }
                m_view.Rows.Add(row);
            }
            return m_view;
        }


        /// <summary>
        /// Empty or rejected query text and missing connection info both clear viewDaten without an
        /// error; a rejected query also shows a message box from IsSQLSafe. A provider error throws
        /// DataException before RefreshColumnHeaders, so DataColumns keeps the previous names.
        /// </summary>
        public void FetchData()
        {
            if (connectionInfo != null)
            {
                if ((SQLString != "") && (IsSQLSafe(SQLString)))
                {
                    switch (connectionInfo.Provider)
                    {
                        case DataProvider.VELLENO:
                            {
                                FetchDataVelleno();
                                break;
                            }
                        case DataProvider.MSAccess:
                            {
                                FetchDataMsAccess();
                                break;
                            }
                        case DataProvider.MSSQL:
                            {
                                FetchDataMsSql();
                                break;
                            }
                        case DataProvider.Oracle:
                            {
                                FetchDataOracle();
                                break;
                            }
                        case DataProvider.Excel:
                            {
                                FetchDataExcel();
                                break;
                            }
                        case DataProvider.ODBC:
                            {
                                FetchDataOdbc();
                                break;
                            }
                        case DataProvider.MySql:
                            {
                                FetchDataMySql();
                                break;
                            }
                        case DataProvider.Text:
                            {
                                FetchDataText();
                                break;
                            }
                        // An unlisted provider fetches nothing: viewDaten keeps its previous
                        // result, and the headers are still rebuilt from it.
                        default:
                            {
                                break;
                            }
                    }
                    RefreshColumnHeaders();
                }
                else
                {
                    viewDaten = null;
                }
            }
            else
            {
                viewDaten = null;
            }
        }


        /// <summary>
        /// Runs the query on an Oracle connection while a row for the current session is registered
        /// in USER_SESSIONS, and removes that row in finally. When ShowAnyIMSwareData is false it
        /// does nothing and the previous result stays.
        /// </summary>
        private void FetchDataVelleno()
        {
            if ((connectionInfo != null) && (connectionInfo.ShowAnyIMSwareData))
            {
                try
                {
                    using (OracleConnection conn = new OracleConnection(connectionInfo.ConnectionString))
                    {
                        // Asks the server for the id of this session; the same open connection
                        // serves insert, query and delete, so all three see that id.
                        OracleCommand comand = new OracleCommand("SELECT USERENV('SESSIONID') sid FROM DUAL", conn);
                        conn.Open();
                        OracleDataReader thisReader = comand.ExecuteReader();
                        thisReader.Read();
                        decimal sid = (decimal)thisReader["sid"];
                        InsertSessionId(sid, connectionInfo.User, conn);
                        try
                        {
                            OracleCommand comand2 = new OracleCommand(SQLString, conn);
                            // A placeholder is bound only when the text contains its name and a
                            // value is set (ObjId above 0, ProcId neither null nor empty);
                            // otherwise nothing is bound for it.
                            if ((this.SQLString.Contains(":obj_id")) && (this.vellenoWareSelectParameters.ObjId > 0))
                            {
                                comand2.Parameters.Add(new OracleParameter(":obj_id", this.vellenoWareSelectParameters.ObjId));
                            }
                            if ((this.SQLString.Contains(":proc_id")) && (this.vellenoWareSelectParameters.ProcId != null) && (this.vellenoWareSelectParameters.ProcId != ""))
                            {
                                comand2.Parameters.Add(new OracleParameter(":proc_id", this.vellenoWareSelectParameters.ProcId));
                            }
                            DataSet myDataSet = new DataSet();
                            OracleDataAdapter myAdapter = new OracleDataAdapter(comand2);
                            // Fill reuses the already open connection and leaves it open; it
                            // closes at the end of the using block.
                            myAdapter.Fill(myDataSet, "Zieltab");
                            viewDaten = myDataSet;
                        }
                        finally
                        {
                            // Runs even when the query throws, so the session row is removed
                            // before the connection closes; an exception from the query still
                            // reaches the catch blocks below.
                            DeleteSessionId(sid, connectionInfo.User, conn);
                        }
                    }
                }
                catch (OracleException err)
                {
                    // Only these three exception types are wrapped; any other exception passes
                    // through unchanged and leaves viewDaten as it was, since it is assigned only
                    // after a successful Fill.
                    ThrowDataException(err);
                }
                catch (ArgumentException err)
                {
                    ThrowDataException(err);
                }
                catch (InvalidOperationException err)
                {
                    ThrowDataException(err);
                }
            }
        }


        /// <summary>
        /// Accepts either a full Jet connection string or just a database file path.
        /// </summary>
        private void FetchDataMsAccess()
        {
            if (connectionInfo != null)
            {
                try
                {
                    string connectionstring;
                    // The check is case-sensitive, so a string spelled differently is treated as a
                    // path. Example: db.mdb becomes Provider=Microsoft.Jet.OLEDB.4.0;Data
                    // Source=db.mdb;Persist Security Info=True.
                    if(connectionInfo.ConnectionString.Contains("Provider=Microsoft.Jet.OLEDB"))
                    {
                        connectionstring = connectionInfo.ConnectionString;
                    }
                    else
                    {
                        connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connectionInfo.ConnectionString + ";Persist Security Info=True";
                    }
                    using (OleDbConnection conn = new OleDbConnection(connectionstring))
                    { 
                        OleDbCommand command = new OleDbCommand(SQLString, conn);
                        DataSet myDataSet = new DataSet();
                        OleDbDataAdapter myAdapter = new OleDbDataAdapter(command);
                        // Fill opens the closed connection itself and closes it again; the result
                        // lands in the first table of a new DataSet, which then replaces
                        // viewDaten.
                        myAdapter.Fill(myDataSet, "Zieltab");
                        viewDaten = myDataSet;
                    }
                }
                catch (ArgumentException err)
                {
                    ThrowDataException(err);
                }
                catch (OleDbException err)
                {
                    ThrowDataException(err);
                }
                catch (InvalidOperationException err)
                {
                    ThrowDataException(err);
                }
            }
        }


        /// <summary>
        /// Works like FetchDataVelleno without the session bookkeeping: the query and its optional
        /// :obj_id and :proc_id bindings run on a plain connection.
        /// </summary>
        private void FetchDataOracle()
        {
            if (connectionInfo != null)
            {
                try
                {
                    using (OracleConnection conn = new OracleConnection(connectionInfo.ConnectionString))
                    {

                        OracleCommand command = new OracleCommand(SQLString, conn);
                        if ((this.SQLString.Contains(":obj_id")) && (this.vellenoWareSelectParameters.ObjId > 0))
                        {
                            command.Parameters.Add(new OracleParameter(":obj_id", this.vellenoWareSelectParameters.ObjId));
                        }
                        if ((this.SQLString.Contains(":proc_id")) && (this.vellenoWareSelectParameters.ProcId != null) && (this.vellenoWareSelectParameters.ProcId != ""))
                        {
                            command.Parameters.Add(new OracleParameter(":proc_id", this.vellenoWareSelectParameters.ProcId));
                        }

                        DataSet myDataSet = new DataSet();
                        OracleDataAdapter myAdapter = new OracleDataAdapter(command);
                        myAdapter.Fill(myDataSet, "Zieltab");
                        viewDaten = myDataSet;
                    }
                }
                catch (OracleException err)
                {
                    ThrowDataException(err);
                }
                catch (ArgumentException err)
                {
                    ThrowDataException(err);
                }
                catch (InvalidOperationException err)
                {
                    ThrowDataException(err);
                }
            }
        }


        /// <summary>
        /// The query text goes to the server as is; no parameters are bound for this provider.
        /// </summary>
        private void FetchDataMsSql()
        {
            if (connectionInfo != null)
            {
                try
                {
                    using (SqlConnection conn = new SqlConnection(connectionInfo.ConnectionString))
                    {
                        SqlCommand command = new SqlCommand(SQLString, conn);

                        DataSet myDataSet = new DataSet();
                        SqlDataAdapter myAdapter = new SqlDataAdapter(command);
                        myAdapter.Fill(myDataSet, "Zieltab");
                        viewDaten = myDataSet;
                    }
                }
                catch (ArgumentException err)
                {
                    ThrowDataException(err);
                }
                catch (SqlException err)
                {
                    ThrowDataException(err);
                }
                catch (InvalidOperationException err)
                {
                    ThrowDataException(err);
                }
            }
        }


        private void FetchDataExcel()
        {
            if (connectionInfo != null)
            {
                try
                {
                    string connectionstring;
                    // This check and the HDR= check below are case-sensitive.
                    if (connectionInfo.ConnectionString.Contains("Provider=Microsoft.Jet.OLEDB"))
                    {
                        // An HDR setting already in the string wins over FirstRowAreHeaders.
                        // Otherwise HDR is added to the Extended Properties of the caller's
                        // string.
                        if (connectionInfo.ConnectionString.Contains("HDR="))
                        {
                            connectionstring = connectionInfo.ConnectionString;
                        }
                        else if (connectionInfo.FirstRowAreHeaders)
                        {
                            connectionstring = AddExtendedProperty(connectionInfo.ConnectionString, "HDR=Yes;");
                        }
                        else
                        {
                            connectionstring = AddExtendedProperty(connectionInfo.ConnectionString, "HDR=No;");
                        }
                    }
                    else
                    {
                        // A bare path gets the Excel 8.0 format. Example with FirstRowAreHeaders
                        // true: book.xls becomes Provider=Microsoft.Jet.OLEDB.4.0;Data
                        // Source=book.xls;Extended Properties="Excel 8.0;HDR=Yes;".
                        if(connectionInfo.FirstRowAreHeaders)
                        {
                            connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connectionInfo.ConnectionString + ";Extended Properties=\"Excel 8.0;HDR=Yes;\"";
                        }
                        else
                        {
                            connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connectionInfo.ConnectionString + ";Extended Properties=\"Excel 8.0;HDR=No;\"";
                        }
                    }

                    using (OleDbConnection conn = new OleDbConnection(connectionstring))
                    {
                        OleDbCommand command = new OleDbCommand(SQLString, conn);

                        DataSet myDataSet = new DataSet();
                        OleDbDataAdapter myAdapter = new OleDbDataAdapter(command);
                        myAdapter.Fill(myDataSet, "Zieltab");
                        viewDaten = myDataSet;
                    }
                }
                catch (OleDbException err)
                {
                    ThrowDataException(err);
                }
                catch (ArgumentException err)
                {
                    ThrowDataException(err);
                }
                catch (InvalidOperationException err)
                {
                    ThrowDataException(err);
                }
            }
        }


        /// <summary>
        /// Appends a setting to the Extended Properties of a Jet connection string, which holds
        /// settings such as "Excel 8.0;HDR=Yes;".
        /// </summary>
        private static string AddExtendedProperty(string connectionString, string setting)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            object properties;
            builder.TryGetValue("Extended Properties", out properties);
            // Example: Extended Properties="Excel 8.0" plus HDR=No; gives Excel 8.0;HDR=No;, and a
            // trailing ';' is trimmed first so it never doubles. Without the key, TryGetValue
            // leaves properties null and the setting stands alone.
            builder["Extended Properties"] = (properties == null ? "" : properties.ToString().TrimEnd(';') + ";") + setting;
            // The builder writes the whole string back and quotes the value, since it contains
            // ';'.
            return builder.ConnectionString;
        }


        private void FetchDataOdbc()
        {
            if (connectionInfo != null)
            {
                try
                {
                    string connectionstring;
                    // A string that holds Dsn= (case-sensitive) is used as is; anything else is
                    // taken as a data source name, so Sales becomes Dsn=Sales.
                    if (connectionInfo.ConnectionString.Contains("Dsn="))
                    {
                        connectionstring = connectionInfo.ConnectionString;
                    }
                    else
                    {
                        connectionstring = "Dsn=" + connectionInfo.ConnectionString;
                    }

                    using (OdbcConnection conn = new OdbcConnection(connectionstring))
                    {
                        OdbcCommand command = new OdbcCommand(SQLString, conn);

                        DataSet myDataSet = new DataSet();
                        OdbcDataAdapter myAdapter = new OdbcDataAdapter(command);
                        myAdapter.Fill(myDataSet, "Zieltab");
                        viewDaten = myDataSet;
                    }
                }
                catch (OdbcException err)
                {
                    ThrowDataException(err);
                }
                catch (ArgumentException err)
                {
                    ThrowDataException(err);
                }
                catch (InvalidOperationException err)
                {
                    ThrowDataException(err);
                }
            }
        }


        private void FetchDataMySql()
        {
            if (connectionInfo != null)
            {
                try
                {
                    // The connection string is used unchanged, and Fill opens and closes the
                    // connection.
                    using (MySqlConnection conn = new MySqlConnection(connectionInfo.ConnectionString))
                    {
                        MySqlCommand command = new MySqlCommand(SQLString, conn);

                        DataSet myDataSet = new DataSet();
                        MySqlDataAdapter myAdapter = new MySqlDataAdapter(command);
                        myAdapter.Fill(myDataSet, "Zieltab");
                        viewDaten = myDataSet;
                    }
                }
                catch (ArgumentException err)
                {
                    ThrowDataException(err);
                }
                catch (MySqlException err)
                {
                    ThrowDataException(err);
                }
                catch (InvalidOperationException err)
                {
                    ThrowDataException(err);
                }
            }
        }


        /// <summary>
        /// The Jet text driver reads from a folder: Data Source is the folder of the given file
        /// path, and the query names the file as its table. FMT=Delimited(;) splits fields at ';'.
        /// </summary>
        private void FetchDataText()
        {
            if (connectionInfo != null)
            {
                try
                {
                    string connectionstring;

                    if (connectionInfo.FirstRowAreHeaders)
                    {
                        // Example: data\list.csv gives Data Source=data.
                        connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.GetDirectoryName(connectionInfo.ConnectionString) + ";Extended Properties=\"text;HDR=Yes;FMT=Delimited(;)\"";
                    }
                    else
                    {
                        connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.GetDirectoryName(connectionInfo.ConnectionString) + ";Extended Properties=\"text;HDR=No;FMT=Delimited(;)\"";
                    }

                    using (OleDbConnection conn = new OleDbConnection(connectionstring))
                    {
                        OleDbCommand command = new OleDbCommand(SQLString, conn);

                        DataSet myDataSet = new DataSet();
                        OleDbDataAdapter myAdapter = new OleDbDataAdapter(command);
                        myAdapter.Fill(myDataSet, "Zieltab");
                        viewDaten = myDataSet;
                    }
                }
                catch (OleDbException err)
                {
                    ThrowDataException(err);
                }
                catch (ArgumentException err)
                {
                    ThrowDataException(err);
                }
                catch (InvalidOperationException err)
                {
                    ThrowDataException(err);
                }
            }
        }


        private OracleType GetSessionId(OracleConnection conn)
        {
            OracleCommand cmd = new OracleCommand("userenv", conn);
            cmd.CommandType = CommandType.StoredProcedure;
            OracleParameter p;
            p = new OracleParameter("RETURN_VALUE", OracleType.Number);
            p.Direction = ParameterDirection.ReturnValue;
            cmd.Parameters.Add(p);
            p = new OracleParameter("IN_MESSAGE", OracleType.VarChar);
            p.Value = "SESSIONID";
            p.Direction = ParameterDirection.Input;
            cmd.Parameters.Add(p);
            cmd.ExecuteNonQuery();
            return (OracleType)cmd.Parameters["RETURN_VALUE"].Value;
        }


        private void InsertSessionId(decimal sid, string user, OracleConnection conn)
        {
            // sid fills both SID and SIDS and is written into the text as a number, so sid 1234
            // gives VALUES (1234,1234, :sid_username); the user name is bound, with null sent as
            // DBNull.
            string SqlString = "insert into USER_SESSIONS(SID, SIDS, SID_USERNAME) VALUES (" + sid.ToString() + "," + sid.ToString() + ", :sid_username)";
            OracleCommand cmd = new OracleCommand(SqlString, conn);
            cmd.Parameters.Add(new OracleParameter(":sid_username", (object)user ?? DBNull.Value));
            cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Removes only the row whose SID and user name both match the values InsertSessionId
        /// wrote.
        /// </summary>
        private void DeleteSessionId(decimal sid, string user, OracleConnection conn)
        {
            string SqlString = "delete from VELLENO.USER_SESSIONS where VELLENO.USER_SESSIONS.SID = " + sid.ToString() + " and VELLENO.USER_SESSIONS.SID_USERNAME = :sid_username";
            OracleCommand cmd = new OracleCommand(SqlString, conn);
            cmd.Parameters.Add(new OracleParameter(":sid_username", (object)user ?? DBNull.Value));
            cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Clears viewDaten first, then throws DataException with the provider exception as
        /// InnerException, so callers handle one exception type and a failed fetch leaves no result
        /// in viewDaten.
        /// </summary>
        private void ThrowDataException(Exception e)
        {
            viewDaten = null;
            throw new DataException("Fehler bei db.FetchData", e);
        }


        /// <summary>
        /// A case-insensitive test on the whole text for the words of statements that change data
        /// or tables: any of them standing as a word of its own, in literals too, rejects the
        /// query and shows it to the user. Names that only hold such a word (LAST_UPDATE) pass.
        /// </summary>
        protected bool IsSQLSafe(string aSQL)
        {
            // Example: select * from t where note = 'update' is rejected, while select UPDATE_TIME
            // from t passes, because '_' counts as a word character for \b.
            if (System.Text.RegularExpressions.Regex.IsMatch(aSQL, @"\b(DROP|DELETE|ALTER|UPDATE|INSERT|TRUNCATE|MERGE)\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                ShowRefusedSQL(aSQL);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Kept apart from IsSQLSafe, so that a query can run where no WPF is.
        /// </summary>
        private static void ShowRefusedSQL(string aSQL)
        {
            MessageBox.Show("Verweigert:\n\n" + aSQL + "\n\n", "VELLENO Dashboard", MessageBoxButton.OK, MessageBoxImage.Error);
        }


        /// <summary>
        /// Clears DataColumns before refilling it, so no names remain from an earlier result; with
        /// no result or no table it stays empty. Exceptions here are swallowed, leaving whatever
        /// names were added so far.
        /// </summary>
        private void RefreshColumnHeaders()
        {
            try
            {
                DataColumns.Clear();
                if (viewDaten != null)
                {
                    if (viewDaten.Tables.Count > 0)
                    {
                        foreach (DataColumn aColumn in viewDaten.Tables[0].Columns)
                        {
                            try
                            {
                                DataColumns.Add(aColumn.ColumnName);
                            }
                            catch(System.IndexOutOfRangeException)
                            {}
                            catch (System.ArgumentException)
                            { }
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }


        /// <summary>
        /// Reads a port for the connection's user from user_settings. Returns 4000 for any other
        /// provider, when no such setting exists, or when the value is empty, not a whole number or
        /// below 1.
        /// </summary>
        public int GetTcpIpPort()
        {
            if ((connectionInfo != null) && (connectionInfo.Provider == DataProvider.VELLENO))
            {
                try
                {
                    using (OracleConnection conn = new OracleConnection(connectionInfo.ConnectionString))
                    {
                        // The count guards the min query: with no matching row, port stays 0 and
                        // the method returns 4000; the scalar goes through its text before
                        // TryParse.
                        OracleCommand command = new OracleCommand("select count(*) from user_settings where subject = 'TCP/IP' and item='PORT' and username=:username", conn);
                        command.Parameters.Add(new OracleParameter(":username", (object)connectionInfo.User ?? DBNull.Value));
                        conn.Open();
                        int res;
                        int port = int.TryParse(command.ExecuteScalar().ToString(), out res) ? res : 0;
                        if (port > 0)
                        {
                            command.CommandText = "select min(Value) from user_settings where subject = 'TCP/IP' and item='PORT' and username=:username";
                            // A NULL Value comes back as DBNull, whose text is empty, so TryParse
                            // fails and 4000 follows. Example: values 5100 and 5200 give 5100.
                            port = int.TryParse(command.ExecuteScalar().ToString(), out res) ? res : 0;
                        }
                        conn.Close();

                        // Any result below 1 falls back to 4000, so a stored 0 or -1 also yields
                        // 4000.
                        return port < 1 ? 4000 : port;
                    }
                }
                catch (OracleException err)
                {
                    // Shares ThrowDataException with the fetch methods, so a failure here also
                    // clears viewDaten and throws DataException.
                    ThrowDataException(err);
                    return 4000;
                }
                catch (ArgumentException err)
                {
                    ThrowDataException(err);
                    return 4000;
                }
                catch (InvalidOperationException err)
                {
                    ThrowDataException(err);
                    return 4000;
                }
            }
            return 4000;
        }
    }
}
