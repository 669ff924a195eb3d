/*
 * Builds default localization tables that map key strings such as "Global.Cancel" to English or
 * German display text. Four nested groups each declare their keys as readonly string fields and
 * return a fresh dictionary for a culture from GetKeys. GetDefaults asks each group in turn and
 * merges the results into one dictionary. A key field left out of a language branch simply has no
 * text in that culture's table.
 */
using System.Collections.Generic;
using VELLENO.SelvoTix.MLS.Extensions;
// ReSharper disable InconsistentNaming

namespace VELLENO.Dashboard.Structs.Localization
{
  /// <summary>
  /// Apart from the four group objects below, instances hold no state, so every GetDefaults call
  /// rebuilds all tables from scratch.
  /// </summary>
  public class StructsKeys
  {
    /// <summary>
    /// Returns a new dictionary on each call. For example, GetDefaults("en_gb") yields 23 Global,
    /// 17 Addins, 17 Chart and 20 Data entries, 77 in all. Each group's keys carry its own prefix,
    /// so no key from one group can equal a key from another. A null culture throws
    /// NullReferenceException at the first culture.ToUpper() inside Global.GetKeys.
    /// </summary>
    public Dictionary<string, string> GetDefaults(string culture)
    {
      // The merged table starts empty and is owned by the caller, so changing it does not touch
      // any group or any later result.
      Dictionary<string, string> result = new Dictionary<string, string>();

      // Groups are merged in the fixed order Global, Addins, Chart, Data. The group fields are
      // read at call time, so if a caller has replaced a group object, the replacement is the one
      // used.
      result.AddRange(Global.GetKeys(culture));
      result.AddRange(Addins.GetKeys(culture));
      result.AddRange(Chart.GetKeys(culture));
      result.AddRange(Data.GetKeys(culture));

      // With the groups as declared here, the result holds texts for exactly one language, chosen
      // by the same culture test in all four GetKeys methods.
      return result;
    }

    /// <summary>
    /// These fields are public and not readonly, so callers can both read key names through them
    /// (Global.Cancel gives "Global.Cancel") and assign a different group object. Field
    /// initializers run before the constructor body, so all four groups exist as soon as a
    /// StructsKeys does.
    /// </summary>
    public GlobalKeys Global = new GlobalKeys();
    public AddinsKeys Addins = new AddinsKeys();
    public ChartKeys Chart = new ChartKeys();
    public DataKeys Data = new DataKeys();

    /// <summary>
    /// Keys for texts used across the application: titles, dialog buttons, file dialog filter
    /// names, export target names and save or no-data messages.
    /// </summary>
    public class GlobalKeys
    {
      /// <summary>
      /// The argument is upper-cased and compared with "EN_GB", so "en_gb" and "En_Gb" select
      /// English. Any other value, including "en-GB" with a hyphen and the empty string, falls
      /// through to the German table.
      /// </summary>
      public Dictionary<string, string> GetKeys(string culture)
      {
				// Each branch is a collection initializer that calls Dictionary.Add per entry, so
				// listing the same key twice in one branch throws ArgumentException when GetKeys
				// runs, not at compile time.
				if ( culture.ToUpper() == "EN_GB" )
					return new Dictionary<string, string>
										 {
											 {ApplicationTitle, "IMSware.Dashboard"},
											 {ApplicationShortTitle, "Dashboard"},
											 {Cancel, "Cancel"},
											 {OK, "OK"},
											 {Accept, "Accept"},
											 {And, "and"},
											 {FileDialogFilterAccess, "MS Access files"},
											 {FileDialogFilterExcel, "MS Excel files"},
											 {FileDialogFilterXml, "XML files"},
											 {FileDialogFilterText, "Text files"},
											 {FileDialogFilterCsv, "CSV files"},
											 {QuestionSaveChanges, "Save changes?"},
											 {Excel, "Excel"},
											 {Png, "PNG"},
											 {Word, "MS Word"},
											 {Clipboard, "Clipboard"},
											 {Xml, "XML"},
											 {Addin, "Add-in"},
											 {Bitmap, "Bitmap"},
											 {Csv, "CSV"},
											 {SaveFailedMessage, "Saving failed with the message:"},
											 {SaveMessage, "Data exported to:"},
											 {NoDataFoundMessage, "No data found!"}
										 };
				else
					return new Dictionary<string, string>
										 {
											 {ApplicationTitle, "IMSware.Dashboard"},
											 {ApplicationShortTitle, "Dashboard"},
											 {Cancel, "Abbrechen"},
											 {OK, "OK"},
											 {Accept, "Übernehmen"},
											 {And, "und"},
											 {FileDialogFilterAccess, "MS Access Datenbanken "},
											 {FileDialogFilterExcel, "MS Excel-Dateien"},
											 {FileDialogFilterXml, "XML-Dateien"},
											 {FileDialogFilterText, "Text-Dateien"},
											 {FileDialogFilterCsv, "CSV-Dateien"},
											 {QuestionSaveChanges, "Änderungen übernehmen?"},
											 {Excel, "Excel"},
											 {Png, "PNG"},
											 {Word, "MS Word"},
											 {Clipboard, "Zwischenablage"},
											 {Xml, "XML"},
											 {Addin, "Add-in"},
											 {Bitmap, "Bitmap"},
											 {Csv, "CSV"},
											 {SaveFailedMessage, "Speichern ist mit folgender Meldung fehlgeschlagen:"},
											 {SaveMessage, "Daten wurden exportiert nach:"},
											 {NoDataFoundMessage, "Keine Daten vorhanden!"}
										 };
      }

		  /// <summary>
		  /// These key strings are instance fields set by their initializers before any method can
		  /// run, so the dictionaries above already see their values. Each value is "Global."
		  /// followed by the field name.
		  /// </summary>
		  public readonly string ApplicationTitle = "Global.ApplicationTitle";
		  public readonly string ApplicationShortTitle = "Global.ApplicationShortTitle";
		  public readonly string Cancel = "Global.Cancel";
		  public readonly string OK = "Global.OK";
			public readonly string Accept = "Global.Accept";
			public readonly string And = "Global.And";
			public readonly string FileDialogFilterAccess = "Global.FileDialogFilterAccess";
			public readonly string FileDialogFilterExcel = "Global.FileDialogFilterExcel";
			public readonly string FileDialogFilterXml = "Global.FileDialogFilterXml";
			public readonly string FileDialogFilterText = "Global.FileDialogFilterText";
			public readonly string FileDialogFilterCsv = "Global.FileDialogFilterCsv";
			public readonly string QuestionSaveChanges = "Global.QuestionSaveChanges";
			public readonly string Excel = "Global.Excel";
			public readonly string Png = "Global.Png";
			public readonly string Word = "Global.Word";
			public readonly string Clipboard = "Global.Clipboard";
			public readonly string Xml = "Global.Xml";
			public readonly string Addin = "Global.Addin";
			public readonly string Bitmap = "Global.Bitmap";
			public readonly string Csv = "Global.Csv";
			public readonly string SaveFailedMessage = "Global.SaveFailedMessage";
			public readonly string SaveMessage = "Global.SaveMessage";
			public readonly string NoDataFoundMessage = "Global.NoDataFoundMessage";
    }

    /// <summary>
    /// Keys for the display names of the add-in kinds, seventeen in all, each under the "Addins."
    /// prefix.
    /// </summary>
    public class AddinsKeys
    {
      /// <summary>
      /// Uses the same culture test as GlobalKeys.GetKeys: only an argument that upper-cases to
      /// "EN_GB" gets English, every other string gets German, and null throws.
      /// </summary>
      public Dictionary<string, string> GetKeys(string culture)
      {
				// Both branches list the same seventeen keys in the same order, so switching
				// culture changes only the texts, never which keys exist.
				if ( culture.ToUpper() == "EN_GB" )
					return new Dictionary<string, string>
										 {
											 {Trafficlight, "Trafficlight"},
											 {Bar, "Bar diagram"},
											 {Picture, "Picture series"},
											 {Bubble, "Bubble diagram"},
											 {DataFilter, "Data filter"},
											 {Area, "Area diagram"},
											 {Website, "Webpage"},
											 {Map, "Map"},
											 {CandleStick, "Candle diagram"},
											 {Line, "Line diagram"},
											 {DotMatrix, "Point diagram"},
											 {Pyramide, "Pyramid"},
											 {Tabelle, "Table"},
											 {Gauge, "Gauge/Thermometer"},
											 {Text, "Text"},
											 {Pie, "Pie diagram"},
											 {Video, "Video"}
										 };
				else
					return new Dictionary<string, string>
										 {
											 {Trafficlight, "Ampeldarstellung"},
											 {Bar, "Balkendiagramm"},
											 {Picture, "Bilderserie"},
											 {Bubble, "Blasendiagramm"},
											 {DataFilter, "Datenfilter"},
											 {Area, "Flächendiagramm"},
											 {Website, "Internetseite"},
											 {Map, "Kartenanzeige"},
											 {CandleStick, "Kerzendiagramm"},
											 {Line, "Liniendiagramm"},
											 {DotMatrix, "Punktdiagramm"},
											 {Pyramide, "Pyramide"},
											 {Tabelle, "Tabelle"},
											 {Gauge, "Tacho/Thermometer"},
											 {Text, "Textanzeige"},
											 {Pie, "Tortendiagramm"},
											 {Video, "Videoanzeige"}
										 };
      }

      /// <summary>
      /// Each value is "Addins." plus the field name, for example Pie is "Addins.Pie". A new add-in
      /// kind needs a field here and an entry in both branches above, or it has no text in the
      /// culture that lacks it.
      /// </summary>
      public readonly string Trafficlight = "Addins.Trafficlight";
      public readonly string Bar = "Addins.Bar";
      public readonly string Picture = "Addins.Picture";
      public readonly string Bubble = "Addins.Bubble";
      public readonly string DataFilter = "Addins.DataFilter";
      public readonly string Area = "Addins.Area";
      public readonly string Website = "Addins.Website";
      public readonly string Map = "Addins.Map";
      public readonly string CandleStick = "Addins.CandleStick";
      public readonly string Line = "Addins.Line";
      public readonly string DotMatrix = "Addins.DotMatrix";
      public readonly string Pyramide = "Addins.Pyramide";
      public readonly string Tabelle = "Addins.Tabelle";
      public readonly string Gauge = "Addins.Gauge";
      public readonly string Text = "Addins.Text";
      public readonly string Pie = "Addins.Pie";
      public readonly string Video = "Addins.Video";
    }

    /// <summary>
    /// Keys for chart texts: the two number format names, two password-related messages, and a set
    /// of diagram and display names under the "Chart." prefix. That prefix keeps them apart from
    /// the "Addins." keys in the merged table.
    /// </summary>
    public class ChartKeys
    {
			/// <summary>
			/// Same culture rule as the other groups: English only for a value that upper-cases to
			/// "EN_GB", German otherwise.
			/// </summary>
			public Dictionary<string, string> GetKeys(string culture)
			{
				// "Standard" is identical in both languages, while the two password messages keep
				// the names 'Password' and 'unmaskedConnectPassword' untranslated in the German
				// branch as well.
				if ( culture.ToUpper() == "EN_GB" )
					return new Dictionary<string, string>
										 {
											 {AreaNumberFormatStandard, "Standard"},
											 {AreaNumberFormatScientific, "Scientific"},
											 {CryptNoPwd, "No 'Password' contained."},
											 {CryptUnmaskedIsEmpty, "Field 'unmaskedConnectPassword' is empty."},
											 {DataFilter, "Data filter"},
											 {Area, "Area diagram"},
											 {Website, "Webpage"},
											 {Map, "Map"},
											 {CandleStick, "Candle diagram"},
											 {Line, "Line diagram"},
											 {DotMatrix, "Point diagram"},
											 {Pyramide, "Pyramid"},
											 {Tabelle, "Table"},
											 {Gauge, "Gauge/Thermometer"},
											 {Text, "Text"},
											 {Pie, "Pie diagram"},
											 {Video, "Video"}
										 };
				else
					return new Dictionary<string, string>
										 {
											 {AreaNumberFormatStandard, "Standard"},
											 {AreaNumberFormatScientific, "Wissenschaftlich"},
											 {CryptNoPwd, "Kein 'Password' im Parameter enthalten."},
											 {CryptUnmaskedIsEmpty, "Feld 'unmaskedConnectPassword' ist leer."},
											 {DataFilter, "Datenfilter"},
											 {Area, "Flächendiagramm"},
											 {Website, "Internetseite"},
											 {Map, "Kartenanzeige"},
											 {CandleStick, "Kerzendiagramm"},
											 {Line, "Liniendiagramm"},
											 {DotMatrix, "Punktdiagramm"},
											 {Pyramide, "Pyramide"},
											 {Tabelle, "Tabelle"},
											 {Gauge, "Tacho/Thermometer"},
											 {Text, "Textanzeige"},
											 {Pie, "Tortendiagramm"},
											 {Video, "Videoanzeige"}
										 };
		  }

	  /// <summary>
	  /// Values are "Chart." plus the field name, so a field sharing a name with one in AddinsKeys
	  /// still yields a distinct key, for example "Chart.Pie" versus "Addins.Pie".
	  /// </summary>
	  public readonly string AreaNumberFormatStandard = "Chart.AreaNumberFormatStandard";
	  public readonly string AreaNumberFormatScientific = "Chart.AreaNumberFormatScientific";
	  public readonly string CryptNoPwd = "Chart.CryptNoPwd";
	  public readonly string CryptUnmaskedIsEmpty = "Chart.CryptUnmaskedIsEmpty";
      public readonly string DataFilter = "Chart.DataFilter";
      public readonly string Area = "Chart.Area";
      public readonly string Website = "Chart.Website";
      public readonly string Map = "Chart.Map";
      public readonly string CandleStick = "Chart.CandleStick";
      public readonly string Line = "Chart.Line";
      public readonly string DotMatrix = "Chart.DotMatrix";
      public readonly string Pyramide = "Chart.Pyramide";
      public readonly string Tabelle = "Chart.Tabelle";
      public readonly string Gauge = "Chart.Gauge";
      public readonly string Text = "Chart.Text";
      public readonly string Pie = "Chart.Pie";
      public readonly string Video = "Chart.Video";
    }

    /// <summary>
    /// Keys for data connection and login texts: the login button and connected status, connection
    /// dialog labels and test results, data access messages, and the login form's title and field
    /// captions.
    /// </summary>
    public class DataKeys
    {
      /// <summary>
      /// Applies the shared culture test. Both branches hold the same twenty keys, so each culture
      /// contributes twenty entries to GetDefaults.
      /// </summary>
      public Dictionary<string, string> GetKeys(string culture)
      {
				// A missing entry for a key in one branch would leave that key without text only
				// in that culture, since nothing here checks the two branches against each other.
				if ( culture.ToUpper() == "EN_GB" )
					return new Dictionary<string, string>
										 {
											 {ImswareControlButtonLogin, "Login"},
											 {ImswareControlConnected, "Connected!"},
											 {ConnectUiUseGlobalConnectUi, "Use Global Data Source"},
											 {ConnectUilblDataSource, "Data Source"},
											 {ConnectUilblConnString, "Connection Parameters"},
											 {ConnectUilblFirstRowHeaders, "First Row Contains Headers"},
											 {ConnectUiButtonTest, "Test Connection"},
											 {ConnectUiMsgSuccess, "Connection test was successful!"},
											 {ConnectUiMsgFailure, "Connection failed"},
											 {ConnectUiMsgNoDb, "Failure: DB not available"},
											 {ConnectUiMsgInvalidArgument, "Failure: DB reports invalid argument"},
											 {ConnectUiMsgInvalidString, "Invalid string:"},
											 {DataAccessError, "Error connecting to data source:"},
											 {DataAccessHeader, "Test Connection"},
											 {DataAccessFile, "File could not be read or has no valid content"},
											 {VellenoWareLoginTitle, "IMSware Login"},
											 {VellenoWareLoginDatabase, "Database"},
											 {VellenoWareLoginUser, "User"},
											 {VellenoWareLoginPassword, "Password"},
											 {VellenoWareLoginServer, "Server"}
										 };
				else
					return new Dictionary<string, string>
										 {
											 {ImswareControlButtonLogin, "Anmeldung"},
											 {ImswareControlConnected, "Verbunden!"},
											 {ConnectUiUseGlobalConnectUi, "Globale Datenquelle nutzen"},
											 {ConnectUilblDataSource, "Datenquelle"},
											 {ConnectUilblConnString, "Übergabeparameter"},
											 {ConnectUilblFirstRowHeaders, "Erste Zeile sind Spaltennamen"},
											 {ConnectUiButtonTest, "Verbindung testen"},
											 {ConnectUiMsgSuccess, "Test der Verbindung war erfolgreich!"},
											 {ConnectUiMsgFailure, "Verbindung ist fehlgeschlagen"},
											 {ConnectUiMsgNoDb, "Fehlschlag: DB nicht verfügbar"},
											 {ConnectUiMsgInvalidArgument, "Fehlschlag: DB meldet ungültiges Argument"},
											 {ConnectUiMsgInvalidString, "Ungültige Zeichenfolge:"},
											 {DataAccessError, "Fehler beim Öffnen der Datenbankverbindung:"},
											 {DataAccessHeader, "Verbindung testen"},
											 {DataAccessFile, "Datei konnte nicht gelesen werden oder ist ohne (gültigen) Inhalt"},
											 {VellenoWareLoginTitle, "IMSware Anmeldung"},
											 {VellenoWareLoginDatabase, "Datenbank"},
											 {VellenoWareLoginUser, "Benutzer"},
											 {VellenoWareLoginPassword, "Kennwort"},
											 {VellenoWareLoginServer, "Server"}
										 };
      }

      /// <summary>
      /// Each value starts with "Data.". The dictionaries store the value, not the field name, so
      /// lookups should go through these fields rather than through strings built by hand from a
      /// field's name.
      /// </summary>
      public readonly string ImswareControlButtonLogin = "Data.ImswareControlButtonLogin";
      public readonly string ImswareControlConnected = "Data.ImswareControlConnected";
      public readonly string ConnectUiUseGlobalConnectUi = "Data.ConnectUiUseGlobalConnectUi";
      public readonly string ConnectUilblDataSource = "Data.ConnectUilblDataSource";
      public readonly string ConnectUilblConnString = "Data.ConnectUilblConnString";
      public readonly string ConnectUilblFirstRowHeaders = "Data.ConnectUilblFirstRowHeaders";
      public readonly string ConnectUiButtonTest = "Data.ConnectUiButtonTest";
      public readonly string ConnectUiMsgSuccess = "Data.ConnectUiMsgSuccess";
      public readonly string ConnectUiMsgFailure = "Data.ConnectUiMsgFailure";
      public readonly string ConnectUiMsgNoDb = "Data.ConnectUiMsgNoDb";
      public readonly string ConnectUiMsgInvalidArgument = "Data.ConnectUiMsgInvalidArgument";
      public readonly string ConnectUiMsgInvalidString = "Data.ConnectUiMsgInvalidString";
      public readonly string DataAccessError = "Data.Tabelle";
      public readonly string DataAccessHeader = "Data.Gauge";
      public readonly string DataAccessFile = "Data.DataAccessFile";
      public readonly string VellenoWareLoginTitle = "Data.VellenoWareLoginTitle";
      public readonly string VellenoWareLoginDatabase = "Data.VellenoWareLoginDatabase";
      public readonly string VellenoWareLoginUser = "Data.VellenoWareLoginUser";
      public readonly string VellenoWareLoginPassword = "Data.VellenoWareLoginPassword";
      public readonly string VellenoWareLoginServer = "Data.VellenoWareLoginServer";
    }
  }
}
