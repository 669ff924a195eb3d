/*
 * Supplies the default display texts of the dashboard's user interface in English and German,
 * keyed by dotted strings. Each key group class exposes read-only string fields whose values
 * follow the pattern ClassName.FieldName. Each group also has a GetKeys method that builds a new
 * dictionary from those keys to texts for a given culture name. DashboardKeys holds one instance
 * of each group, and its GetDefaults merges all their dictionaries into one table. Because a
 * field's value and its dictionary key are the same string, a field such as Global.Cancel serves
 * directly as the lookup key for its text.
 */
using System.Collections.Generic;
using VELLENO.Dashboard.Extensions;

namespace VELLENO.Dashboard.Localization
{
    /// <summary>
    /// Aggregates one instance of every key group so that a single object can produce the whole
    /// default text table.
    /// </summary>
    public class DashboardKeys
    {
        /// <summary>
        /// Creates an empty dictionary and appends each group's GetKeys result in a fixed order,
        /// from Global down to BoardKeys, all for the same culture name. The groups shown here
        /// prefix every key with their own class name, so their entries don't overlap each other.
        /// How a key that is already present is treated is up to the AddRange extension, not this
        /// method. A null culture fails at the first call, because Global.GetKeys calls ToUpper on
        /// it.
        /// </summary>
        public Dictionary<string, string> GetDefaults(string culture)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();

            // Each GetKeys call below applies its own culture test. A culture name that selects
            // English in one group selects English in every group shown here, since they all use
            // the same EN_GB / EN-GB comparison.
            d.AddRange(this.Global.GetKeys(culture));
            d.AddRange(this.AppContextMenu.GetKeys(culture));
            d.AddRange(this.Config.GetKeys(culture));
            d.AddRange(this.Docking.GetKeys(culture));
            d.AddRange(this.EntryPoint.GetKeys(culture));
            d.AddRange(this.HelpersKeys.GetKeys(culture));
            d.AddRange(this.AuthenticationKeys.GetKeys(culture));
            d.AddRange(this.BoardConfigurationKeys.GetKeys(culture));
            d.AddRange(this.DashboardThemeKeys.GetKeys(culture));
            d.AddRange(this.ExpressMessageKeys.GetKeys(culture));
            d.AddRange(this.GlobalConnectionKeys.GetKeys(culture));
            d.AddRange(this.GlobConnOnlyKeys.GetKeys(culture));
            d.AddRange(this.CommandKeys.GetKeys(culture));
            d.AddRange(this.SettingsKeys.GetKeys(culture));
            d.AddRange(this.BoardKeys.GetKeys(culture));
            // The dictionary is created per call, so changes a caller makes to it never reach
            // later calls or other callers.
            return d;
        }

        /// <summary>
        /// These field initializers run when DashboardKeys is constructed, even though they appear
        /// after GetDefaults in the source. Every group object therefore exists before GetDefaults
        /// can be called.
        /// </summary>
        public Global Global = new Global();
        public AppContextMenu AppContextMenu = new AppContextMenu();
        public Config Config = new Config();
        public Docking Docking = new Docking();
        public EntryPoint EntryPoint = new EntryPoint();
        public HelpersKeys HelpersKeys = new HelpersKeys();
        public AuthenticationKeys AuthenticationKeys = new AuthenticationKeys();
        public BoardConfigurationKeys BoardConfigurationKeys = new BoardConfigurationKeys();
        public DashboardThemeKeys DashboardThemeKeys = new DashboardThemeKeys();
        public ExpressMessageKeys ExpressMessageKeys = new ExpressMessageKeys();
        public GlobalConnectionKeys GlobalConnectionKeys = new GlobalConnectionKeys();
        public GlobConnOnlyKeys GlobConnOnlyKeys = new GlobConnOnlyKeys();
        public CommandKeys CommandKeys = new CommandKeys();
        public SettingsKeys SettingsKeys = new SettingsKeys();
        public BoardKeys BoardKeys = new BoardKeys();
    }

    /// <summary>
    /// Keys for texts used across the whole application: the title and short title, the standard
    /// dialog buttons, an XML file-dialog filter, a save-changes question, and the names of export
    /// targets and formats.
    /// </summary>
    public class Global
    {
        /// <summary>
        /// Every value is the class name, a dot and the field name. Keeping that pattern when
        /// adding a field keeps keys unique, both within this group and against the other groups.
        /// </summary>
        public readonly string ApplicationTitle = "Global.ApplicationTitle";
        public readonly string ApplicationShortTitle = "Global.ApplicationShortTitle";

        public readonly string Cancel = "Global.Cancel";
        public readonly string OK = "Global.OK";
        public readonly string Accept = "Global.Accept";

        /// <summary>
        /// FileDialogFilterXml holds only the human-readable part of a filter, "XML-Files" or
        /// "XML-Dateien". Any pattern part is not in this text.
        /// </summary>
        public readonly string FileDialogFilterXml = "Global.FileDialogFilterXml";
        public readonly string QuestionSaveChanges = "Global.QuestionSaveChanges";

        /// <summary>
        /// Names of export targets and formats. Some texts are identical in both languages, while
        /// Clipboard differs.
        /// </summary>
        public readonly string Excel = "Global.Excel";
        public readonly string Png = "Global.Png";
        public readonly string Word = "Global.Word";
        public readonly string Clipboard = "Global.Clipboard";
        public readonly string Xml = "Global.Xml";
        public readonly string Addin = "Global.Addin";
        public readonly string Bitmap = "Global.Bitmap";
        public readonly string Csv = "Global.Csv";

        /// <summary>
        /// Returns English texts only when the culture name, upper-cased, equals EN_GB or EN-GB.
        /// Any other name, for example en-US or de-DE, falls through to the German texts. A null
        /// culture throws NullReferenceException at ToUpper. Each call builds and returns a new
        /// dictionary with one entry per field of the class.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture)
        {
            // Example: "en-gb" upper-cases to "EN-GB" and matches the second test. "en_Gb" becomes
            // "EN_GB" and matches the first. "en-US" becomes "EN-US", matches neither, and gets
            // German.
            if (culture.ToUpper() == "EN_GB" || culture.ToUpper() == "EN-GB")
                return new Dictionary<string, string>
                {
                    {ApplicationTitle,"IMSware.Dashboard"},
                    {ApplicationShortTitle,"Dashboard"},

                    {Cancel, "Cancel"},
                    {OK, "OK"},
                    {Accept, "Accept"},

                    {FileDialogFilterXml, "XML-Files"},
                    {QuestionSaveChanges, "Save changes?"},

                    {Excel, "Excel"},
                    {Png, "PNG"},
                    {Word, "MS Word"},
                    {Clipboard, "Clipboard"},
                    {Xml, "XML"},
                    {Addin, "Add-in"},
                    {Bitmap, "Bitmap"},
                    {Csv, "CSV"}
                };

            // Fallback branch with German texts; it lists the same keys as the English branch. A
            // field left out of a branch is simply absent from that culture's dictionary. A key
            // written twice makes the collection initializer's Add throw ArgumentException
            // whenever this branch runs.
            return new Dictionary<string, string>
                {
                    {ApplicationTitle,"IMSware.Dashboard"},
                    {ApplicationShortTitle,"Dashboard"},

                    {Cancel, "Abbrechen"},
                    {OK, "OK"},
                    {Accept, "Übernehmen"},

                    {FileDialogFilterXml, "XML-Dateien"},
                    {QuestionSaveChanges, "Änderungen übernehmen?"},

                    {Excel, "Excel"},
                    {Png, "PNG"},
                    {Word, "MS Word"},
                    {Clipboard, "Zwischenablage"},
                    {Xml, "XML"},
                    {Addin, "Add-in"},
                    {Bitmap, "Bitmap"},
                    {Csv, "CSV"}
                };
        }
    }

    /// <summary>
    /// Keys for the context menus of the dashboard and its add-ins. They are mostly label and
    /// tooltip pairs for settings, refresh, visibility, delete, layout freezing, title bar,
    /// floating mode, graphics export, data export and zoom reset.
    /// </summary>
    public class AppContextMenu
    {
        public readonly string SettingsLabel = "AppContextMenu.SettingsLabel";
        public readonly string SettingsTooltip = "AppContextMenu.SettingsTooltip";
        /// <summary>
        /// SettingsAddinTooltip and RefreshAddinTooltip are add-in-specific variants of a tooltip,
        /// alongside the dashboard-wide SettingsTooltip and RefreshTooltip.
        /// </summary>
        public readonly string SettingsAddinTooltip = "AppContextMenu.SettingsAddinTooltip";

        public readonly string RefreshLabel = "AppContextMenu.RefreshLabel";
        public readonly string RefreshTooltip = "AppContextMenu.RefreshTooltip";

        /// <summary>
        /// RefreshAllLabel is just "All" or "Alle". It reads as a sub-entry under the Refresh label
        /// rather than as a standalone caption.
        /// </summary>
        public readonly string RefreshAllLabel = "AppContextMenu.RefreshAllLabel";
        public readonly string RefreshAllTooltip = "AppContextMenu.RefreshAllTooltip";

        public readonly string RefreshAddinTooltip = "AppContextMenu.RefreshAddinTooltip";

        public readonly string VisibleLabel = "AppContextMenu.VisibleLabel";
        public readonly string VisibleTooltip = "AppContextMenu.VisibleTooltip";        

        public readonly string DeleteLabel = "AppContextMenu.DeleteLabel";
        public readonly string DeleteTooltip = "AppContextMenu.DeleteTooltip";

        public readonly string FreezeLayoutLabel = "AppContextMenu.FreezeLayoutLabel";
        public readonly string FreezeLayoutTooltip = "AppContextMenu.FreezeLayoutTooltip";

        public readonly string ShowTitleLabel = "AppContextMenu.ShowTitleLabel";
        public readonly string ShowTitleTooltip = "AppContextMenu.ShowTitleTooltip";

        public readonly string FloatingLabel = "AppContextMenu.FloatingLabel";
        public readonly string FloatingTooltip = "AppContextMenu.FloatingTooltip";

        public readonly string ExportGraphicsLabel = "AppContextMenu.ExportGraphicsLabel";
        public readonly string ExportGraphicsTooltip = "AppContextMenu.ExportGraphicsTooltip";
        /// <summary>
        /// One tooltip per graphics export target: Excel, PNG, bitmap and clipboard. These come in
        /// addition to the submenu's own label and tooltip.
        /// </summary>
        public readonly string ExportGraphicsExcelTooltip = "AppContextMenu.ExportGraphicsExcelTooltip";
        public readonly string ExportGraphicsPngTooltip = "AppContextMenu.ExportGraphicsPngTooltip";
        public readonly string ExportGraphicsBitmapTooltip = "AppContextMenu.ExportGraphicsBitmapTooltip";
        public readonly string ExportGraphicsClipboardTooltip = "AppContextMenu.ExportGraphicsClipboardTooltip";

        public readonly string ExportDataLabel = "AppContextMenu.ExportDataLabel";
        public readonly string ExportDataTooltip = "AppContextMenu.ExportDataTooltip";
        /// <summary>
        /// One tooltip per data export target: CSV, Word, XML, clipboard and Excel. That is five
        /// targets, one more than the graphics export offers.
        /// </summary>
        public readonly string ExportDataCsvTooltip = "AppContextMenu.ExportDataCsvTooltip";
        public readonly string ExportDataWordTooltip = "AppContextMenu.ExportDataWordTooltip";
        public readonly string ExportDataXmlTooltip = "AppContextMenu.ExportDataXmlTooltip";
        public readonly string ExportDataClipboardTooltip = "AppContextMenu.ExportDataClipboardTooltip";
        public readonly string ExportDataExcelTooltip = "AppContextMenu.ExportDataExcelTooltip";


        public readonly string ResetZoomLabel = "AppContextMenu.ResetZoomLabel";
        public readonly string ResetZoomTooltip = "AppContextMenu.ResetZoomTooltip";

        /// <summary>
        /// ResetZoomBothLabel is just "Both" or "Beide". Like RefreshAllLabel, it reads as a
        /// sub-entry under its parent label.
        /// </summary>
        public readonly string ResetZoomBothLabel = "AppContextMenu.ResetZoomBothLabel";
        public readonly string ResetZoomBothTooltip = "AppContextMenu.ResetZoomBothTooltip";

        /// <summary>
        /// Same culture rule as Global.GetKeys. Both branches carry all 35 keys of this class.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture)
        {
            if (culture.ToUpper() == "EN_GB" || culture.ToUpper() == "EN-GB")
                return new Dictionary<string, string>
                {
                    {SettingsLabel,"Settings"},
                    {SettingsTooltip,"Edit the Dashboard's settings."},
                    {SettingsAddinTooltip,"Edit the Add-in's settings."},

                    {RefreshLabel, "Refresh"},
                    {RefreshTooltip, "Requery and Redraw."},

                    {RefreshAllLabel, "All"},
                    {RefreshAllTooltip, "Requery and Redraw all Add-ins."},

                    {RefreshAddinTooltip, "Requery and Redraw the Add-in."},

                    {VisibleLabel, "Visible"},
                    {VisibleTooltip, "Set the Add-in to invisible."},
                    
                    {DeleteLabel, "Delete"},
                    {DeleteTooltip, "Deletes the Add-in."},

                    {FreezeLayoutLabel, "Freeze the layout"},
                    {FreezeLayoutTooltip, "Will save the Dashboard's layout from changes."},

                    {ShowTitleLabel, "Show title bar"},
                    {ShowTitleTooltip, "Toggles the visibility of the Add-in's title bar."},

                    {FloatingLabel, "Floating"},
                    {FloatingTooltip, "Will show the Add-in in its own window."},

                    {ExportGraphicsLabel, "Export graphics"},
                    {ExportGraphicsTooltip, "Export graphics"},
                    {ExportGraphicsExcelTooltip, "Export graphics to MS Excel."},
                    {ExportGraphicsPngTooltip, "Export graphics to a portable network graphic."},
                    {ExportGraphicsBitmapTooltip, "Export graphics to a bitmap file."},
                    {ExportGraphicsClipboardTooltip, "Export graphics to clipboard."},

                    {ExportDataLabel, "Export data"},
                    {ExportDataTooltip, "Export the data the Addin is based on."},
                    {ExportDataCsvTooltip, "Export the data to a CSV file."},
                    {ExportDataWordTooltip, "Export the data to MS Word."},
                    {ExportDataXmlTooltip, "Export the data to a XML file."},
                    {ExportDataClipboardTooltip, "Export the data to the clipboard."},
                    {ExportDataExcelTooltip, "Export the data to a MS Excel."},

                    {ResetZoomLabel, "Reset zoom"},
                    {ResetZoomTooltip, "Reset the zoom of the Add-in's axis."},

                    {ResetZoomBothLabel, "Both"},
                    {ResetZoomBothTooltip, "Reset the zoom of both axis."}
                };


            // German fallback. The texts are not always literal translations; the visibility
            // tooltip here also tells the user how to show the add-in again via the settings
            // window.
            return new Dictionary<string, string> 
                {
                    {SettingsLabel,"Einstellungen"},
                    {SettingsTooltip,"Zeigt die Einstellungen für das Dashboard an."},
                    {SettingsAddinTooltip,"Zeigt die Einstellungen für das Add-in an."},

                    {RefreshLabel, "Aktualisieren"},
                    {RefreshTooltip,"Führt eine Neuberechnung und ein Neuzeichnen durch."},

                    {RefreshAllLabel, "Alle"},
                    {RefreshAllTooltip,"Führt eine Neuberechnung und ein Neuzeichnen aller Add-ins durch."},

                    {RefreshAddinTooltip, "Führt eine Neuberechnung und ein Neuzeichnen des Add-ins durch."},

                    {VisibleLabel, "Sichtbar"},
                    {VisibleTooltip, "Blendet das Add-in aus. Sie können es im Einstellungen-Fenster wieder anzeigen."},
                    
                    {DeleteLabel, "Löschen"},
                    {DeleteTooltip,"Entfernt das Add-in."},

                    {FreezeLayoutLabel, "Layout einfrieren"},
                    {FreezeLayoutTooltip,"Schützt das Dashboard vor unbeabsichtigten Veränderungen."},

                    {ShowTitleLabel, "Titelleiste anzeigen"},
                    {ShowTitleTooltip,"Blendet die Titelleiste des Containers des Add-ins ein oder aus."},

                    {FloatingLabel, "Schwebend"},
                    {FloatingTooltip, "Löst das Add-in aus dem Dashboard und zeigt es in einem eigenen Fenster an."},

                    {ExportGraphicsLabel, "Grafik exportieren"},
                    {ExportGraphicsTooltip, "Exportiert die Grafik"},
                    {ExportGraphicsExcelTooltip, "Exportiert die Grafik in eine Exceldatei."},
                    {ExportGraphicsPngTooltip, "Exportiert die Grafik als Portable Network Graphic."},
                    {ExportGraphicsBitmapTooltip, "Exportiert die Grafik in eine Bitmapdatei."},
                    {ExportGraphicsClipboardTooltip, "Exportiert die Grafik in die Zwischenablage."},

                    {ExportDataLabel, "Daten exportieren"},
                    {ExportDataTooltip, "Exportiert die dem Addin zugrundeliegenden Daten."},
                    {ExportDataCsvTooltip, "Exportiert die Daten in eine CSV-Datei."},
                    {ExportDataWordTooltip, "Exportiert die Daten nach MS Word."},
                    {ExportDataXmlTooltip, "Exportiert die Daten in eine XML-Datei."},
                    {ExportDataClipboardTooltip, "Exportiert die Daten in die Zwischenablage."},
                    {ExportDataExcelTooltip, "Exportiert die Daten nach MS Excel."},

                    {ResetZoomLabel, "Zoom zurücksetzen"},
                    {ResetZoomTooltip, "Zoom zurücksetzen"},

                    {ResetZoomBothLabel, "Beide"},
                    {ResetZoomBothTooltip, "Setzt den Zoom für beide Achsen zurück."}
                };
        }
    }


    /// <summary>
    /// Keys for messages about the dashboard configuration file and the standard database
    /// connection. They cover reading and parsing errors, saving results, and questions about
    /// saving a new or existing dashboard.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// ErrorReadingConfigFile, ErrorWhileSaving and BoardWasSavedAs end with a colon in both
        /// languages, while BoardWasSaved ends the sentence itself.
        /// </summary>
        public readonly string ErrorReadingConfigFile = "Config.ErrorReadingConfigFile";
        public readonly string XmlNotWellShaped = "Config.XmlNotWellShaped";
        public readonly string Elements = "Config.Elements";
        public readonly string FileNotFound = "Config.FileNotFound";
        public readonly string ErrorReadingConfiguration = "Config.ErrorReadingConfiguration";        
        
        /// <summary>
        /// These three texts form a connection prompt: the failed-connect message, a question
        /// offering to check settings or create a connection, and a caption ending in an ellipsis.
        /// </summary>
        public readonly string NoConnectToStandardDb = "Config.NoConnectToStandardDb";
        public readonly string CheckSettings = "Config.CheckSettings";
        public readonly string DbConnect = "Config.DbConnect";

        public readonly string XmlInvalidFormat = "Config.XmlInvalidFormat";
        public readonly string ErrorWhileSaving = "Config.ErrorWhileSaving";

        public readonly string AskForSavingOfNewBoard = "Config.AskForSavingOfNewBoard";
        public readonly string AskForSavingOfExistingBoard = "Config.AskForSavingOfExistingBoard";
        public readonly string AskForSavingOfBoard = "Config.AskForSavingOfBoard";
        public readonly string BoardWasSaved = "Config.BoardWasSaved";
        public readonly string BoardWasSavedAs = "Config.BoardWasSavedAs";
        public readonly string ErrorSavingConfigFile = "Config.ErrorSavingConfigFile";
        public readonly string XmlComment = "Config.XmlComment";

        /// <summary>
        /// Same culture rule as Global.GetKeys. Both branches hold the same 17 keys.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture)
        {
            if (culture.ToUpper() == "EN_GB" || culture.ToUpper() == "EN-GB")
                return new Dictionary<string, string>
                {
                     {ErrorReadingConfigFile, "Error reading configuration file:"},
                     {XmlNotWellShaped, "XML is not well shaped"},
                     {Elements, "Elements"},
                     {FileNotFound, "File not found"},
                     {ErrorReadingConfiguration, "Error reading Dashboard configuration"},
                     
                     {NoConnectToStandardDb, "No connect could be established to the standard database."},
                     {CheckSettings, "Check settings / create new connection?"},
                     {DbConnect, "Database connection..."},

                     {XmlInvalidFormat, "The XML file does nor have a valid format!"},
                     {ErrorWhileSaving, "Saving has failed with the message:"},

                     {AskForSavingOfNewBoard, "Do you want to save the new Dashboard?"},
                     {AskForSavingOfExistingBoard, "Do you want to save the current Dashboard?"},
                     {AskForSavingOfBoard, "Do you want to save the Dashboard?"},
                     {BoardWasSaved, "Dashboard has been saved!"},
                     {BoardWasSavedAs, "Dashboard has been saved as:"},
                     {ErrorSavingConfigFile, "Error saving Dashboard configuration"},
                     {XmlComment, "Configuration file IMSware.Dashboard"}

                };


            // German fallback. AskForSavingOfExistingBoard and AskForSavingOfBoard ask about
            // saving changes, which is worded more narrowly than the English texts.
            return new Dictionary<string, string>
                {
                     {ErrorReadingConfigFile, "Fehler beim Einlesen der Konfigurationsdatei:"},
                     {XmlNotWellShaped, "XML ist nicht wohlgeformt"},
                     {Elements, "Elemente"},
                     {FileNotFound, "Datei nicht vorhanden"},
                     {ErrorReadingConfiguration, "Fehler beim Einlesen der Dashboardkonfiguration"},

                     {NoConnectToStandardDb, "Es konnte keine Verbindung zur Standard-Datenbank hergestellt werden."},
                     {CheckSettings, "Einstellungen prüfen / neue Verbindung anlegen?"},
                     {DbConnect, "Datenbankverbindung..."},

                     {XmlInvalidFormat, "Die XML-Datei hat kein gültiges Format!"},
                     {ErrorWhileSaving, "Speichern ist mit folgender Meldung fehlgeschlagen:"},

                     {AskForSavingOfNewBoard, "Möchten Sie das neue Dashboard speichern?"},
                     {AskForSavingOfExistingBoard, "Änderungen am bestehenden Dashboard speichern?"},
                     {AskForSavingOfBoard, "Änderungen am Dashboard speichern?"},
                     {BoardWasSaved, "Dashboard wurde gespeichert!"},
                     {BoardWasSavedAs, "Dashboard wurde gespeichert unter:"},
                     {ErrorSavingConfigFile, "Fehler beim speichern der Dashboardkonfiguration"},
                     {XmlComment, "Konfigurationsdatei IMSware.Dashboard"}
                };
        }
    }


    /// <summary>
    /// Holds a single key, whose texts say a protected add-in can't be set to invisible.
    /// </summary>
    public class Docking
    {
        public readonly string AddinCantBeSetInvisible = "Docking.AddinCantBeSetInvisible";

        /// <summary>
        /// Returns a one-entry dictionary, using the same culture rule as the other groups.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture)
        {
            if (culture.ToUpper() == "EN_GB" || culture.ToUpper() == "EN-GB")
                return new Dictionary<string, string>
                {
                    {AddinCantBeSetInvisible, "Selected Addin is protected and can't be set to invisible!"}
                };


            return new Dictionary<string, string>
                {
                    {AddinCantBeSetInvisible, "Das ausgewählte AddIn ist geschützt und kann nicht ausgeblendet werden!"}
                };
        }
    }


    /// <summary>
    /// Keys for the start-up progress text and for the text that introduces an initialisation
    /// error. The error text ends with a colon.
    /// </summary>
    public class EntryPoint
    {
        public readonly string Initialising = "EntryPoint.Initialising";
        
        public readonly string InitialisingError = "EntryPoint.InitialisingError";

        /// <summary>
        /// Same culture rule as the other groups. Both branches return two entries.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture)
        {
            if (culture.ToUpper() == "EN_GB" || culture.ToUpper() == "EN-GB")
                return new Dictionary<string, string>
                {
                    {Initialising, "Initialising..."},
                    {InitialisingError, "Error while initialising:"}
                };


            return new Dictionary<string, string>
                {
                    {Initialising, "Initialisierung..."},
                    {InitialisingError, "Fehler bei der Initialisierung:"}
                };
        }
    }


    /// <summary>
    /// Holds a single key. Its texts in both languages say that no valid license is present.
    /// </summary>
    public class HelpersKeys
    {
        public readonly string EvaluatingTimeExpired = "HelpersKeys.EvaluatingTimeExpired";

        /// <summary>
        /// Same culture rule as the other groups; returns a one-entry dictionary.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture)
        {
            if (culture.ToUpper() == "EN_GB" || culture.ToUpper() == "EN-GB")
                return new Dictionary<string, string>
                {
                    {EvaluatingTimeExpired, "No valid license found!"}
                };


            return new Dictionary<string, string>
                {
                    {EvaluatingTimeExpired, "Keine gültige Lizenz vorhanden!"}
                };
        }
    }

    /// <summary>
    /// Keys for the authentication prompt that guards the dashboard configuration. They cover a
    /// title, an explanation split over two label rows, the username and password captions, and a
    /// failure message.
    /// </summary>
    public class AuthenticationKeys
    {
        public readonly string AuthenticationNecessary = "AuthenticationKeys.AuthenticationNecessary";
        /// <summary>
        /// LabelRow1 and LabelRow2 together form one sentence split across two lines. Changing the
        /// wording of one usually means adjusting the other.
        /// </summary>
        public readonly string LabelRow1 = "AuthenticationKeys.LabelRow1";
        public readonly string LabelRow2 = "AuthenticationKeys.LabelRow2";
        public readonly string Username = "AuthenticationKeys.Username";
        public readonly string Password = "AuthenticationKeys.Password";
        public readonly string AuthenticationFailed = "AuthenticationKeys.AuthenticationFailed";

        /// <summary>
        /// Same culture rule as the other groups. Both branches return the same six keys.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture)
        {
            if (culture.ToUpper() == "EN_GB" || culture.ToUpper() == "EN-GB")
                return new Dictionary<string, string>
                {
                    {AuthenticationNecessary, "Authentication necessary"},
                    {LabelRow1, "Configuration of this dashboard"},
                    {LabelRow2, "requires an authentication"},
                    {Username, "Username"},
                    {Password, "Password"},
                    {AuthenticationFailed, "Invalid username or password"}
                };


            return new Dictionary<string, string>
                {
                    {AuthenticationNecessary, "Authentifizierung erforderlich"},
                    {LabelRow1, "Die Konfiguration des IMSware.Dashboards"},
                    {LabelRow2, "erfordert eine Authentifizierung"},
                    {Username, "Benutzer"},
                    {Password, "Kennwort"},
                    {AuthenticationFailed, "Ungültiger Benutzerame und/oder Passwort"}
                };
        }

    }


    /// <summary>
    /// Keys for the board configuration options table. They cover the column captions, option names
    /// with tooltips for window titles and layout freezing, the protection password, the autosave
    /// interval and the settings button position.
    /// </summary>
    public class BoardConfigurationKeys
    {
        public readonly string Options = "BoardConfigurationKeys.Options";
        public readonly string Option = "BoardConfigurationKeys.Option";
        public readonly string Value = "BoardConfigurationKeys.Value";
        public readonly string Active = "BoardConfigurationKeys.Active";
        public readonly string DashboardTitle = "BoardConfigurationKeys.DashboardTitle";
        public readonly string ShowAddinWindowTitles = "BoardConfigurationKeys.ShowAddinWindowTitles";
        public readonly string ShowAddinWindowTitlesTooltip = "BoardConfigurationKeys.ShowAddinWindowTitlesTooltip";
        public readonly string FreezeLayout = "BoardConfigurationKeys.FreezeLayout";
        public readonly string FreezeLayoutTooltip = "BoardConfigurationKeys.FreezeLayoutTooltip";
        public readonly string SettingsProtectionPassword = "BoardConfigurationKeys.SettingsProtectionPassword";
        /// <summary>
        /// The texts for AutoSaveIntervall state that the interval is given in minutes.
        /// </summary>
        public readonly string AutoSaveIntervall = "BoardConfigurationKeys.AutoSaveIntervall";
        public readonly string SettingsButton = "BoardConfigurationKeys.SettingsButton";
        /// <summary>
        /// The four entries, by suffix 0 to 3, name the positions upper left, lower left, upper
        /// right and lower right, in that order in both languages.
        /// </summary>
        public readonly string SettingsButtonComboEntry0 = "BoardConfigurationKeys.SettingsButtonComboEntry0";
        public readonly string SettingsButtonComboEntry1 = "BoardConfigurationKeys.SettingsButtonComboEntry1";
        public readonly string SettingsButtonComboEntry2 = "BoardConfigurationKeys.SettingsButtonComboEntry2";
        public readonly string SettingsButtonComboEntry3 = "BoardConfigurationKeys.SettingsButtonComboEntry3";

        /// <summary>
        /// Same culture rule as the other groups. Both branches return the same 16 keys.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture)
        {

            if (culture.ToUpper() == "EN_GB" || culture.ToUpper() == "EN-GB")
                return new Dictionary<string, string>
                {
                    {Options, "Options"},
					{Option, "Option"},
					{Value, "Value"},
					{Active, "Active"},
					{DashboardTitle, "Dashboard title"},
					{ShowAddinWindowTitles, "Show Addin window titles"},
					{ShowAddinWindowTitlesTooltip, "Show / hide window titles for all Add-ins"},
					{FreezeLayout, "Freeze layout"},
					{FreezeLayoutTooltip, "Will save the Dashboard's layout from changes."},
                    {SettingsProtectionPassword, "Password for protection of settings"},
					{AutoSaveIntervall, "Autosave intervall (in minutes)"},
					{SettingsButton, "Settings button"},
					{SettingsButtonComboEntry0, "Upper left"},
					{SettingsButtonComboEntry1, "Lower left"},
					{SettingsButtonComboEntry2, "Upper right"},
					{SettingsButtonComboEntry3, "Lower right"}
                    
                };


            // German fallback. Its FreezeLayoutTooltip is longer than the English one and adds
            // that the setting can be undone here or through the context menu.
            return new Dictionary<string, string>
                {
                    {Options, "Optionen"},
                    {Option, "Option"},
                    {Value, "Wert"},
                    {Active, "Aktiv"},
                    {DashboardTitle, "Überschrift Dashboard"},
                    {ShowAddinWindowTitles, "Fenster-Titelleisten anzeigen"},
                    {ShowAddinWindowTitlesTooltip, "Die Titelleisten für alle Container ein- oder ausblenden."},
                    {FreezeLayout, "Layout einfrieren"},
                    {FreezeLayoutTooltip,
                    "Das Layout des Dashboards vor unbeabsichtigten Veränderungen schützen. Sie können diese Einstellung hier oder über das Kontextmenü wieder rückgängig machen."},
                    {SettingsProtectionPassword, "Einstellungsschutz Passwort"},
                    {AutoSaveIntervall, "Automatisches Speicherintervall (in Minuten)"},
                    {SettingsButton, "'Einstellungen'-Schaltfäche"},
                    {SettingsButtonComboEntry0, "Links oben"},
                    {SettingsButtonComboEntry1, "Links unten"},
                    {SettingsButtonComboEntry2, "Rechts oben"},
                    {SettingsButtonComboEntry3, "Rechts unten"}
                };
        }
    }

    /// <summary>
    /// Holds a single key, the caption introducing the list of available themes.
    /// </summary>
    public class DashboardThemeKeys
    {
        public readonly string ExistingThemes = "DashboardThemeKeys.ExistingThemes";

        /// <summary>
        /// Same culture rule as the other groups; returns a one-entry dictionary.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture)
        {

            if (culture.ToUpper() == "EN_GB" || culture.ToUpper() == "EN-GB")
                return new Dictionary<string, string>
                {
                    {ExistingThemes, "Available themes:"}
                };


            return new Dictionary<string, string>
                {
                    {ExistingThemes, "Vorhandene Designthemen:"}
                };
        }
    }
}
