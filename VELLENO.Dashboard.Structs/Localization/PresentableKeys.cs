/*
 * Builds tables that map localization keys to default display texts, in English or German, for a
 * dashboard user interface. Each nested class holds its keys as readonly string fields. Each value
 * is a group prefix, a dot and a name. Each class also has a GetKeys method that returns a new
 * dictionary pairing those same field values with texts for the requested culture. PresentableKeys
 * keeps one instance of every group in public fields, and GetDefaults goes through those instances
 * in a fixed order and merges their dictionaries into one table. A caller reaches a key through
 * the field path, such as Global.Cancel, and finds its default text under that same string in the
 * merged table.
 */
using System;
using System.Collections.Generic;

using VELLENO.SelvoTix.MLS.Extensions;

namespace VELLENO.Dashboard.Structs.Localization
{
    /// <summary>
    /// Owns one instance of each key group. Both GetDefaults and outside code reach the keys
    /// through these instances, so each key string is written only once, in its field, and is
    /// reused as the dictionary key in the matching GetKeys.
    /// </summary>
    public class PresentableKeys
    {
        /// <summary>
        /// Gets all existing keys and the corresponding default values
        /// </summary>
        /// <param name="culture">Im verfügbaren Format (z.B. EN_GB oder DE_DE)</param>
        public Dictionary<string, string> GetDefaults(string culture)
        {
            // Starts empty and is filled group by group. A new dictionary is created on each call,
            // so a caller that edits the result does not change what later calls return.
            Dictionary<string, string> KeysAndDefaultValues = new Dictionary<string, string>();

            // Each group call builds its own dictionary for the same culture string. AddRange,
            // from the imported extensions namespace, merges its entries into the table. For
            // example, with "EN_GB" the Global entry under "Global.Cancel" carries "Cancel", and
            // with "DE_DE" it carries "Abbrechen".
            KeysAndDefaultValues.AddRange(Global.GetKeys(culture));
            // Category captions follow the global entries. Their keys all start with
            // "Categories.", so they do not meet any Global key in the table.
            KeysAndDefaultValues.AddRange(Categories.GetKeys(culture));
            KeysAndDefaultValues.AddRange(ChartAxisBoth.GetKeys(culture));
            // The axis-mapping and axis-property groups come next. The property group's keys carry
            // two different prefixes, given with its fields below.
            KeysAndDefaultValues.AddRange(ChartAxisMappingsUi.GetKeys(culture));
            KeysAndDefaultValues.AddRange(ChartAxisPropertiesUi.GetKeys(culture));
            KeysAndDefaultValues.AddRange(DataFilter.GetKeys(culture));
            // Validation is merged between DataFilter and SeriesProperiesUi. The order of these
            // calls does not follow the order of the field declarations below. A new group appears
            // in the result only if it is added both as a field and as a call in this list.
            KeysAndDefaultValues.AddRange(Validation.GetKeys(culture));
            KeysAndDefaultValues.AddRange(SeriesProperiesUi.GetKeys(culture));
            KeysAndDefaultValues.AddRange(PasswordBox.GetKeys(culture));
            // ChartPropertiesUi is merged after PasswordBox, although its field is declared before
            // the series and validation groups.
            KeysAndDefaultValues.AddRange(ChartPropertiesUi.GetKeys(culture));
            // CommonSettingsFields is the last group merged into the table.
            KeysAndDefaultValues.AddRange(CommonSettingsFields.GetKeys(culture));
            
            // The returned table holds the entries that all eleven GetKeys calls produced for one
            // culture. Each call picks its language from the same argument, so the table never
            // mixes English and German texts.
            return KeysAndDefaultValues;
        }

        /// <summary>
        /// These are public, non-readonly fields, set by their initializers when PresentableKeys is
        /// constructed. GetDefaults dereferences each one, so assigning null to any of them makes
        /// GetDefaults throw a NullReferenceException.
        /// </summary>
        public GlobalKeys Global = new GlobalKeys();
        public CategoriesKeys Categories = new CategoriesKeys();
        public ChartAxisBothKeys ChartAxisBoth = new ChartAxisBothKeys();
        public ChartAxisMappingsUiKeys ChartAxisMappingsUi = new ChartAxisMappingsUiKeys();
        public ChartAxisPropertiesUiKeys ChartAxisPropertiesUi = new ChartAxisPropertiesUiKeys();
        public DataFilterKeys DataFilter = new DataFilterKeys();
        public ValidationKeys Validation = new ValidationKeys();
        public SeriesProperiesUiKeys SeriesProperiesUi = new SeriesProperiesUiKeys();
        public PasswordBoxKeys PasswordBox = new PasswordBoxKeys();
        public ChartPropertiesUiKeys ChartPropertiesUi = new ChartPropertiesUiKeys();
        public CommonSettingsFieldsKeys CommonSettingsFields = new CommonSettingsFieldsKeys();

        /// <summary>
        /// Keys used across the application: dialog buttons, file-dialog filter texts, export
        /// target names, a save question, and messages for saving, exporting and missing data.
        /// </summary>
        public class GlobalKeys
        {
            /// <summary>
            /// Returns a new dictionary on every call. culture is compared after ToUpper, so
            /// "en_gb" and "En_Gb" both select English. Any other value falls to the German branch,
            /// including "DE_DE", "en-GB" with a hyphen, or an empty string. A null culture throws
            /// a NullReferenceException at ToUpper.
            /// </summary>
            public Dictionary<string, string> GetKeys(string culture)
            {
                // Both branches are collection initializers, which call Add for each pair. Listing
                // the same key twice in one branch would throw ArgumentException when GetKeys
                // runs, not when the code is compiled.
                if (culture.ToUpper() == "EN_GB")
                    return new Dictionary<string, string>
                    { 
                        { ApplicationTitle, "IMSware.Dashboard" }, 
                        { ApplicationShortTitle, "Dashboard" }, 
                        { Cancel, "Cancel" }, 
                        { OK, "OK" }, 
                        { Accept, "Accept" }, 
                        { And, "and" }, 
                        { FileDialogFilterXml, "XML files" }, 
                        { FileDialogFilterText, "Text files" }, 
                        { FileDialogFilterCsv, "CSV files" }, 
                        { FileDialogFilterXls2007, "*.xlsx | Excel 2007 files" }, 
                        { FileDialogFilterXls, "*.xls | Excel files" }, 
                        { FileDialogFilterBmp, "*.bmp | Bitmap files" }, 
                        { FileDialogFilterPng, "*.png | PNG files" }, 
                        { QuestionSaveChanges, "Save changes?" }, 
                        { Excel, "Excel" }, { Png, "PNG" }, 
                        { Word, "MS Word" }, 
                        { Clipboard, "Clipboard" }, 
                        { Xml, "XML" }, 
                        { Addin, "Add-in" }, 
                        { Bitmap, "Bitmap" }, 
                        { Csv, "CSV" }, 
                        { SaveFailedMessage, "Saving failed with the message:" }, 
                        { SaveMessage, "Data exported to:" }, 
                        { NoDataFoundMessage, "No data found!" }, 
                        { NoDataString, "No data found or assigned" }
                    };
                else
                    return new Dictionary<string, string>
                    {
                        { ApplicationTitle, "IMSware.Dashboard" }, 
                        { ApplicationShortTitle, "Dashboard" }, 
                        { Cancel, "Abbrechen" }, 
                        { OK, "OK" }, 
                        { Accept, "Übernehmen" }, 
                        { And, "und" }, 
                        { FileDialogFilterXml, "XML-Dateien" }, 
                        { FileDialogFilterText, "Text-Dateien" }, 
                        { FileDialogFilterCsv, "CSV-Dateien" }, 
                        { FileDialogFilterXls2007, "*.xlsx | Excel 2007-Dateien" }, 
                        { FileDialogFilterXls, "*.xls | Excel-Dateien" }, 
                        { FileDialogFilterBmp, "*.bmp | Bitmap-Dateien" }, 
                        { FileDialogFilterPng, "*.png | PNG-Dateien" }, 
                        { QuestionSaveChanges, "Änderungen übernehmen?" }, 
                        { Excel, "Excel" }, 
                        { Png, "PNG" }, 
                        { Word, "MS Word" }, 
                        { Clipboard, "Zwischenablage" }, 
                        { Xml, "XML" }, 
                        { Addin, "Add-in" }, 
                        { Bitmap, "Bitmap" }, 
                        { Csv, "CSV" }, 
                        { SaveFailedMessage, "Speichern ist mit folgender Meldung fehlgeschlagen:" }, 
                        { SaveMessage, "Daten wurden exportiert nach:" }, 
                        { NoDataFoundMessage, "Keine Daten vorhanden!" }, 
                        { NoDataString, "Keine Daten gefunden oder zugeordnet" }
                    };
            }

            /// <summary>
            /// Each field value is both the lookup key in the dictionaries above and the string
            /// callers use to find the text. Renaming a value changes the key in every returned
            /// dictionary, while renaming only the field leaves the key as it is.
            /// </summary>
            public readonly string ApplicationTitle = "Global.ApplicationTitle";
            public readonly string ApplicationShortTitle = "Global.ApplicationShortTitle";
            public readonly string Cancel = "Global.Cancel";
            public readonly string OK = "Global.OK";
            public readonly string Accept = "Global.Accept";
            public readonly string And = "Global.And";
            /// <summary>
            /// The xls, xlsx, bmp and png filter texts put a file pattern, a vertical bar and a
            /// description in one string. The XML, text and CSV filter texts hold only the
            /// description.
            /// </summary>
            public readonly string FileDialogFilterXml = "Global.FileDialogFilterXml";
            public readonly string FileDialogFilterText = "Global.FileDialogFilterText";
            public readonly string FileDialogFilterCsv = "Global.FileDialogFilterCsv";
            public readonly string FileDialogFilterXls = "Global.FileDialogFilterXls";
            public readonly string FileDialogFilterXls2007 = "Global.FileDialogFilterXls2007";
            public readonly string FileDialogFilterBmp = "Global.FileDialogFilterBmp";
            public readonly string FileDialogFilterPng = "Global.FileDialogFilterPng";
            /// <summary>
            /// The save question is worded per language: "Save changes?" in English and "Änderungen
            /// übernehmen?" in German.
            /// </summary>
            public readonly string QuestionSaveChanges = "Global.QuestionSaveChanges";
            public readonly string Excel = "Global.Excel";
            public readonly string Excel2007 = "Global.Excel2007";
            public readonly string Png = "Global.Png";
            public readonly string Word = "Global.Word";
            public readonly string Clipboard = "Global.Clipboard";
            public readonly string Xml = "Global.Xml";
            public readonly string Addin = "Global.Addin";
            public readonly string Bitmap = "Global.Bitmap";
            public readonly string Csv = "Global.Csv";
            /// <summary>
            /// SaveFailedMessage and SaveMessage end with a colon in both languages, so they read
            /// as a lead-in to further text placed after them.
            /// </summary>
            public readonly string SaveFailedMessage = "Global.SaveFailedMessage";
            public readonly string SaveMessage = "Global.SaveMessage";
            public readonly string NoDataFoundMessage = "Global.NoDataFoundMessage";
            public readonly string NoDataString = "Global.NoDataString";

        }

        /// <summary>
        /// Category captions. Some field names are German words, and the key strings reuse those
        /// names, so "Categories.Allgemein" maps to "General" in English and to "Allgemein" in
        /// German.
        /// </summary>
        public class CategoriesKeys
        {
            /// <summary>
            /// Uses the same culture rule as GlobalKeys.GetKeys: only an upper-cased value equal to
            /// "EN_GB" selects English, and every other non-null value selects German.
            /// </summary>
            public Dictionary<string, string> GetKeys(string culture)
            {
                // The entries for this.Chart and Other have the same text in both branches
                // ("Chart" and "Other"). Protection and the other keys change with the language.
                if (culture.ToUpper() == "EN_GB")
                    return new Dictionary<string, string>
                    { 
                        { Allgemein, "General" }, { SQL, "SQL" }, 
                        { Inhalt_Refresh, "Content & Refresh" }, { Aussehen, "Appearance" }, { Einstellungen, "Settings" }, { Reihen, "Sequences" }, { Teilnehmer, "Participants" }, { x_Achse, "X-Axis" }, { y_Achse, "Y-Axis" },
                        { this.Chart, "Chart" }, { Other, "Other" }, { Protection, "Protection" }
                    };
                else
                    return new Dictionary<string, string>
                    { 
                        { Allgemein, "Allgemein" }, { SQL, "SQL" }, 
                        { Inhalt_Refresh, "Inhalt & Refresh" }, { Aussehen, "Aussehen" }, { Einstellungen, "Einstellungen" },  { Reihen, "Reihen" }, { Teilnehmer, "Teilnehmer" }, { x_Achse, "X-Achse" }, { y_Achse, "Y-Achse" },
                        { this.Chart, "Chart" }, { Other, "Other" }, { Protection, "Schutz" }
                    };
            }

            /// <summary>
            /// Field names such as Inhalt_Refresh, x_Achse and y_Achse appear unchanged inside
            /// their key strings. Changing a name in one place does not change the other.
            /// </summary>
            public readonly string Allgemein = "Categories.Allgemein";
            public readonly string SQL = "Categories.SQL";
            public readonly string Inhalt_Refresh = "Categories.Inhalt_Refresh";
            public readonly string Aussehen = "Categories.Aussehen";
            public readonly string Einstellungen = "Categories.Einstellungen";
            public readonly string Reihen = "Categories.Reihen";
            public readonly string Teilnehmer = "Categories.Teilnehmer";
            public readonly string x_Achse = "Categories.x_Achse";
            public readonly string y_Achse = "Categories.y_Achse";
            public readonly string Chart = "Categories.Chart";
            public readonly string Other = "Categories.Other";
            public readonly string Protection = "Categories.Protection";

        }

        /// <summary>
        /// Captions for axis settings that apply to both the X and the Y axis, plus the captions
        /// naming the two axes.
        /// </summary>
        public class ChartAxisBothKeys
        {
            /// <summary>
            /// Same culture rule as the other groups. Both branches return the same fourteen keys.
            /// </summary>
            public Dictionary<string, string> GetKeys(string culture)
            {
                // Some keys are worded differently in each language rather than translated word
                // for word. MinValue reads "Min. value" in English but "Von" in German, and
                // MaxValue reads "Max. value" against "Bis".
                if (culture.ToUpper() == "EN_GB")
                    return new Dictionary<string, string>
                    { 
                        { Title, "Title" }, { IsAutoRange, "Auto range" }, { MinValue, "Min. value" }, { MaxValue, "Max. value" },
                        { Step, "Step" }, { TicksVisible, "Ticks" }, { MinorTicksVisible, "Minor ticks" }, { StripLinesVisible, "Strip lines" },
                        { MajorGridLinesVisible, "Grid lines" }, { LineStyle, "Line style" }, { Font, "Font" }, { Visible, "Visible" },
                        { XAxis, "X-Axis" }, { YAxis, "Y-Axis" }
                    };
                else
                    return new Dictionary<string, string>
                    { 
                        { Title, "Titel" }, { IsAutoRange, "Skala automatisch" }, { MinValue, "Von" }, { MaxValue, "Bis" },
                        { Step, "Schritt" }, { TicksVisible, "Ticks" }, { MinorTicksVisible, "Kleine Ticks" }, { StripLinesVisible, "Streifen" },
                        { MajorGridLinesVisible, "Gitterlinien" }, { LineStyle, "Linien" },{ Font, "Schriftart" }, { Visible, "Sichtbar" },
                        { XAxis, "X-Achse" }, { YAxis, "Y-Achse" }
                    };
            }

            /// <summary>
            /// Every key here begins with "ChartAxisBoth.". No other group uses that prefix, so
            /// these keys stay apart from same-named fields elsewhere in the merged table.
            /// </summary>
            public readonly string Title = "ChartAxisBoth.Title";
            public readonly string IsAutoRange = "ChartAxisBoth.IsAutoRange";
            public readonly string MinValue = "ChartAxisBoth.MinValue";
            public readonly string MaxValue = "ChartAxisBoth.MaxValue";
            public readonly string Step = "ChartAxisBoth.Step";
            public readonly string TicksVisible = "ChartAxisBoth.TicksVisible";
            public readonly string MinorTicksVisible = "ChartAxisBoth.MinorTicksVisible";
            public readonly string StripLinesVisible = "ChartAxisBoth.StripLinesVisible";
            public readonly string MajorGridLinesVisible = "ChartAxisBoth.MajorGridLinesVisible";
            public readonly string LineStyle = "ChartAxisBoth.LineStyle";
            public readonly string Font = "ChartAxisBoth.Font";
            public readonly string Visible = "ChartAxisBoth.Visible";
            public readonly string XAxis = "ChartAxisBoth.XAxis";
            public readonly string YAxis = "ChartAxisBoth.YAxis";

        }

        /// <summary>
        /// Three captions for binding chart data columns to an axis: a list to bind to, the
        /// existing columns, and an unbind action.
        /// </summary>
        public class ChartAxisMappingsUiKeys
        {
            /// <summary>
            /// Same culture rule as the other groups. Three entries come back in either case.
            /// </summary>
            public Dictionary<string, string> GetKeys(string culture)
            {
                if (culture.ToUpper() == "EN_GB")
                    return new Dictionary<string, string>
                    { 
                        { SeriesChartInfoColumns, "Bind to" }, { SeriesDataColumns, "Existing columns" }, { Unbind, "Unbind" }
                    };
                else
                    return new Dictionary<string, string>
                    { 
                        { SeriesChartInfoColumns, "Verknüpfen mit" }, { SeriesDataColumns, "Vorhandene Spalten" }, { Unbind, "Lösen" }
                    };
            }

            /// <summary>
            /// These texts match the wording of SeriesProperiesUiKeys.BindTo, ExistingColumns and
            /// Unbind. They are still separate keys under another prefix, so either group's text
            /// can be changed alone.
            /// </summary>
            public readonly string SeriesChartInfoColumns = "ChartAxisMappingsUi.SeriesChartInfoColumns";
            public readonly string SeriesDataColumns = "ChartAxisMappingsUi.SeriesDataColumns";
            public readonly string Unbind = "ChartAxisMappingsUi.Unbind";

        }

        /// <summary>
        /// Captions for per-axis properties. Several come as a main text plus a second text whose
        /// field name ends in 2.
        /// </summary>
        public class ChartAxisPropertiesUiKeys
        {
            /// <summary>
            /// Same culture rule as the other groups. Both branches hold the same fourteen keys.
            /// </summary>
            public Dictionary<string, string> GetKeys(string culture)
            {
                // Each numbered pair holds the text on either side of a value. For LabelStep the
                // English texts are "Show only every" and "th label". Placed around 5, they read
                // "Show only every 5th label". In German, "Zeige nur jedes" and "-te Label" give
                // "Zeige nur jedes 5-te Label".
                if (culture.ToUpper() == "EN_GB")
                    return new Dictionary<string, string>
                    { 
                        { AddAxis, "Add axis" }, { RemoveAxis, "Remove axis" }, { IsDateTime, "Is date axis" }, 
                        { LayoutMode, "Layout mode" }, { LabelRotationAngle, "Rotation angle labels" }, { LabelRotationAngle2, "(90 points down)" },
                        { LabelStep, "Show only every" }, { LabelStep2, "th label" }, { TicksDistance, "Minimal distance of ticks" }, { TicksDistance2, "(in pixel)" },
                        { StepLabelLevelCount, "Spread" }, { StepLabelLevelCount2, "labels" }, { StepLabelLevelHeight, "Spreading height" }, { StepLabelLevelHeight2, "(in pixel)" }
                    };
                else
                    return new Dictionary<string, string>
                    { 
                        { AddAxis, "Achse hinzufügen" }, { RemoveAxis, "Achse löschen" }, { IsDateTime, "Ist Datumsachse" }, 
                        { LayoutMode, "Layout Modus" }, { LabelRotationAngle, "Winkel der Label" }, { LabelRotationAngle2, "(90 zeigt nach unten)" },
                        { LabelStep, "Zeige nur jedes" }, { LabelStep2, "-te Label" }, { TicksDistance, "Mindestabstand der Ticks" }, { TicksDistance2, "(in Pixeln)" },
                        { StepLabelLevelCount, "Jeweils" }, { StepLabelLevelCount2, "Labels verschieben" }, { StepLabelLevelHeight, "Höhe des Verschiebens" }, { StepLabelLevelHeight2, "(in Pixeln)" }
                    };
            }

            public readonly string AddAxis = "ChartAxisPropertiesUi.Initialising";
            public readonly string RemoveAxis = "ChartAxisPropertiesUi.InitialisingError";
            public readonly string IsDateTime = "ChartAxisPropertiesUi.IsDateTime";
            /// <summary>
            /// From LayoutMode on, the key strings start with "BoardConfigurationKeys." rather than
            /// the group name, so a key's prefix does not always match the class that declares it.
            /// Keys must be taken from these fields, not built from the class name.
            /// </summary>
            public readonly string LayoutMode = "BoardConfigurationKeys.LayoutMode";
            public readonly string LabelRotationAngle = "BoardConfigurationKeys.LabelRotationAngle";
            public readonly string LabelRotationAngle2 = "BoardConfigurationKeys.LabelRotationAngle2";
            public readonly string LabelStep = "BoardConfigurationKeys.LabelStep";
            public readonly string LabelStep2 = "BoardConfigurationKeys.LabelStep2";
            public readonly string TicksDistance = "BoardConfigurationKeys.TicksDistance";
            public readonly string TicksDistance2 = "BoardConfigurationKeys.TicksDistance2";
            public readonly string StepLabelLevelCount = "BoardConfigurationKeys.StepLabelLevelCount";
            public readonly string StepLabelLevelCount2 = "BoardConfigurationKeys.StepLabelLevelCount2";
            public readonly string StepLabelLevelHeight = "BoardConfigurationKeys.StepLabelLevelHeight";
            public readonly string StepLabelLevelHeight2 = "BoardConfigurationKeys.StepLabelLevelHeight2";

        }

        /// <summary>
        /// Captions for the chart property editor: tab names, style options, title settings, legend
        /// settings and a number display entry.
        /// </summary>
        public class ChartPropertiesUiKeys
        {
            /// <summary>
            /// Same culture rule as the other groups. Both branches hold an entry for each of the
            /// 25 fields below.
            /// </summary>
            public Dictionary<string, string> GetKeys(string culture)
            {
                // Several keys share a text: TitleVisible and LegendVisible both read "Visible",
                // and LegendText reads "Title". The keys stay distinct because each field has its
                // own value.
                if (culture.ToUpper() == "EN_GB")
                    return new Dictionary<string, string>
                    { 
                        { TabStyle, "Style" }, { TabTitle, "Title" }, 
                        { TabLegend, "Legend" }, { TabNumber, "Numbers" }, { StyleTheme, "Theme" }, { ShowAnimations, "Animations" },
                        { ShowDataPointLabels, "Show data point labels" }, { ShowCamera, "Show camera at 3D" }, { ShowZooming, "Zoom" },
                        { TitleText, "Text" }, { TitleFont, "Font" }, { TitleWidth, "Width" }, { TitleHeight, "Height" }, { TitleMargin, "Margin" },
                        { TitleBorder, "Border" }, { TitleBackground, "Background" }, { TitleVisible, "Visible" }, { LegendText, "Title" }, 
                        { LegendPosition, "Position" }, { LegendUseAutoItems, "Auto Items" }, { LegendDisplayMode, "Display mode" }, { LegendMarkerShape, "Marker style" },
                        { LegendMarkerLine, "Marker line" }, { LegendVisible, "Visible" }, { AreaLabelFormat, "Display" }
                    };
                else
                    return new Dictionary<string, string>
                    { 
                        { TabStyle, "Style" }, { TabTitle, "Titel" }, 
                        { TabLegend, "Legende" }, { TabNumber, "Zahlen" }, { StyleTheme, "Thema" }, { ShowAnimations, "Animationen" }, 
                        { ShowDataPointLabels, "Datenbeschriftungen" }, { ShowCamera, "Kamera bei 3D Ansicht" }, { ShowZooming, "Zoom" },
                        { TitleText, "Text" }, { TitleFont, "Schrift" }, { TitleWidth, "Breite" }, { TitleHeight, "Höhe" }, { TitleMargin, "Margin" },
                        { TitleBorder, "Rahmen" }, { TitleBackground, "Hintergrund" }, { TitleVisible, "Sichtbar" }, { LegendText, "Titel" }, 
                        { LegendPosition, "Position" }, { LegendUseAutoItems, "Auto Items" }, { LegendDisplayMode, "Anzeige" }, { LegendMarkerShape, "Markerstil" },
                        { LegendMarkerLine, "Markerlinie" }, { LegendVisible, "Sichtbar" }, { AreaLabelFormat, "Anzeige" }
                    };
            }

            /// <summary>
            /// Every key in this group begins with "ChartPropertiesUi.", matching the class name.
            /// </summary>
            public readonly string TabStyle = "ChartPropertiesUi.TabStyle";
            public readonly string TabTitle = "ChartPropertiesUi.TabTitle";
            public readonly string TabLegend = "ChartPropertiesUi.TabLegend";
            public readonly string TabNumber = "ChartPropertiesUi.TabNumber";
            public readonly string StyleTheme = "ChartPropertiesUi.StyleTheme";
            public readonly string ShowAnimations = "ChartPropertiesUi.ShowAnimations";
            public readonly string ShowDataPointLabels = "ChartPropertiesUi.ShowDataPointLabels";
            public readonly string ShowCamera = "ChartPropertiesUi.ShowCamera";
            public readonly string ShowZooming = "ChartPropertiesUi.ShowZooming";
            public readonly string TitleText = "ChartPropertiesUi.TitleText";
            public readonly string TitleFont = "ChartPropertiesUi.TitleFont";
            public readonly string TitleWidth = "ChartPropertiesUi.TitleWidth";
            public readonly string TitleHeight = "ChartPropertiesUi.TitleHeight";
            public readonly string TitleMargin = "ChartPropertiesUi.TitleMargin";
            public readonly string TitleBorder = "ChartPropertiesUi.TitleBorder";
            public readonly string TitleBackground = "ChartPropertiesUi.TitleBackground";
            public readonly string TitleVisible = "ChartPropertiesUi.TitleVisible";
            public readonly string LegendText = "ChartPropertiesUi.LegendText";
            public readonly string LegendPosition = "ChartPropertiesUi.LegendPosition";
            public readonly string LegendUseAutoItems = "ChartPropertiesUi.LegendUseAutoItems";
            public readonly string LegendDisplayMode = "ChartPropertiesUi.LegendDisplayMode";
            public readonly string LegendMarkerShape = "ChartPropertiesUi.LegendMarkerShape";
            public readonly string LegendMarkerLine = "ChartPropertiesUi.LegendMarkerLine";
            public readonly string LegendVisible = "ChartPropertiesUi.LegendVisible";
            public readonly string AreaLabelFormat = "ChartPropertiesUi.AreaLabelFormat";

        }

        /// <summary>
        /// Captions for adding, removing, showing and binding chart series, plus a question that
        /// confirms deleting the selected series.
        /// </summary>
        public class SeriesProperiesUiKeys
        {
            /// <summary>
            /// Same culture rule as the other groups. Both branches hold the same ten keys.
            /// </summary>
            public Dictionary<string, string> GetKeys(string culture)
            {
                // Bind maps to "<->" and Info to "Info" in both cultures, so these two texts do
                // not depend on the language.
                if (culture.ToUpper() == "EN_GB")
                    return new Dictionary<string, string>
                    { 
                        { AddSeries, "Add series" }, { RemoveSeries, "Remove series" }, { SeriesVisible, "Visible" }, { ExistingColumns, "Existing columns" }, 
                        { Bind, "<->" }, { Unbind, "Unbind" }, { BindTo, "Bind to" }, { Series, "Series" }, { Info, "Info" }, { DeleteSelectedSeries, "Delete selected series?" }
                    };
                else
                    return new Dictionary<string, string>
                    { 
                        { AddSeries, "Reihe hinzufügen" }, { RemoveSeries, "Reihe löschen" }, { SeriesVisible, "Sichtbar" }, { ExistingColumns, "Vorhandene Spalten" }, 
                        { Bind, "<->" }, { Unbind, "Lösen" }, { BindTo, "Verknüpfen mit" }, { Series, "Reihe" }, { Info, "Info" }, { DeleteSelectedSeries, "Ausgewählte Reihe löschen?" }
                    };
            }

            /// <summary>
            /// The key prefix "SeriesProperiesUi." is spelled the same way as the class name, and
            /// keys are taken from these fields.
            /// </summary>
            public readonly string AddSeries = "SeriesProperiesUi.AddSeries";
            public readonly string RemoveSeries = "SeriesProperiesUi.RemoveSeries";
            public readonly string SeriesVisible = "SeriesProperiesUi.SeriesVisible";
            public readonly string ExistingColumns = "SeriesProperiesUi.ExistingColumns";
            public readonly string Bind = "SeriesProperiesUi.Bind";
            public readonly string Unbind = "SeriesProperiesUi.Unbind";
            public readonly string BindTo = "SeriesProperiesUi.BindTo";
            public readonly string Series = "SeriesProperiesUi.Series";
            public readonly string Info = "SeriesProperiesUi.Info";
            public readonly string DeleteSelectedSeries = "SeriesProperiesUi.DeleteSelectedSeries";

        }

        /// <summary>
        /// Captions for choosing which add-ins take part: two list headings and the two move
        /// buttons between them.
        /// </summary>
        public class DataFilterKeys
        {
            /// <summary>
            /// Same culture rule as the other groups. Four entries come back in either case.
            /// </summary>
            public Dictionary<string, string> GetKeys(string culture)
            {
                // ButtonAdd ">" and ButtonRemove "<" are the same in both branches. The English
                // headings say "Add-ins" where the German headings say "Anzeigen".
                if (culture.ToUpper() == "EN_GB")
                    return new Dictionary<string, string>
                    { 
                        { ExistingAddins, "Existing Add-ins" }, { ParticipatingAddins, "Participating Add-ins" }, 
                        { ButtonAdd, ">" }, { ButtonRemove, "<" }
                    };
                else
                    return new Dictionary<string, string>
                    { 
                        { ExistingAddins, "Vorhandene Anzeigen" }, { ParticipatingAddins, "Teilnehmende Anzeigen" }, 
                        { ButtonAdd, ">" }, { ButtonRemove, "<" }
                    };
            }

            /// <summary>
            /// All four keys begin with "DataFilter.".
            /// </summary>
            public readonly string ExistingAddins = "DataFilter.ExistingAddins";
            public readonly string ParticipatingAddins = "DataFilter.ParticipatingAddins";
            public readonly string ButtonAdd = "DataFilter.ButtonAdd";
            public readonly string ButtonRemove = "DataFilter.ButtonRemove";

        }

        /// <summary>
        /// Message texts for checking settings: sentence fragments, and complete messages for axis
        /// ranges, steps and label counts.
        /// </summary>
        public class ValidationKeys
        {
            /// <summary>
            /// Same culture rule as the other groups. Both branches hold the same fourteen keys.
            /// </summary>
            public Dictionary<string, string> GetKeys(string culture)
            {
                // The first eight texts, such as NotNumeric "is not numeric" and ButHasTheValue
                // "but has the value", start in lower case and have no subject, so they read as
                // parts of a longer sentence built around them. The last six are full sentences.
                // The two step messages ask for a value greater than 0, while the two label
                // messages name only negative values.
                if (culture.ToUpper() == "EN_GB")
                    return new Dictionary<string, string>
                    { 
                        { NotNumeric, "is not numeric" }, { NotBoolean, "is not boolean" }, { NoDate, "is no date" }, { IsNotBetween, "is not between" },
                        { ButHasValue, "but the value" }, { ButHasTheValue, "but has the value" }, { HasNotRightValue, "does not have the necessary value" }, { HasNotOneOfRightValues, "does not have one of the necessary values" },
                        { MinBiggerMaxX, "'Min. value' of the X-Axis is greater than 'Max. value'!" }, { MinBiggerMaxY, "'Min. value' of the Y-Axis is greater than 'Max. value'!" }, 
                        { StepBelow0X, "The Step of the X-Axis must be greater than 0!" }, { StepBelow0Y, "The Step of the Y-Axis must be greater than 0!" },
                        { LabelStepBelow0, "Negative values are not allowed for 'Show only every'...'-th label'." }, { StepLabelLevelCountBelow0, "Negative values are not allowed for 'Spread labels'." }
                    };
                else
                    return new Dictionary<string, string>
                    { 
                        { NotNumeric, "ist nicht numerisch" }, { NotBoolean, "ist nicht boolean" }, { NoDate, "ist kein Datum" }, { IsNotBetween, "liegt nicht zwischen" },
                        { ButHasValue, "sondern den Wert" }, { ButHasTheValue, "sondern hat den Wert" }, { HasNotRightValue, "hat nicht den erforderlichen Wert" }, { HasNotOneOfRightValues, "hat nicht einen der erforderlichen Werte" }, 
                        { MinBiggerMaxX, "Der 'Von' Wert der X-Achse muss kleiner als der 'Bis' Wert sein!" }, { MinBiggerMaxY, "Der 'Von' Wert der Y-Achse muss kleiner als der 'Bis' Wert sein!" }, 
                        { StepBelow0X, "Die Schrittweite der X-Achse darf nicht kleiner oder gleich 0 sein!" }, { StepBelow0Y, "Die Schrittweite der Y-Achse darf nicht kleiner oder gleich 0 sein!" },
                        { LabelStepBelow0, "Negative Zahlen sind nicht erlaubt für 'Zeige nur jedes'...'-te Label'." }, { StepLabelLevelCountBelow0, "Negative Zahlen sind nicht erlaubt für 'jeweils'... 'Labels verschieben'." }
                    };
            }

            /// <summary>
            /// Every key here begins with "Validation.".
            /// </summary>
            public readonly string NotNumeric = "Validation.NotNumeric";
            public readonly string NotBoolean = "Validation.NotBoolean";
            public readonly string NoDate = "Validation.NoDate";
            public readonly string IsNotBetween = "Validation.IsNotBetween";
            public readonly string ButHasValue = "Validation.ButHasValue";
            public readonly string ButHasTheValue = "Validation.ButHasTheValue";
            public readonly string HasNotRightValue = "Validation.HasNotRightValue";
            public readonly string HasNotOneOfRightValues = "Validation.HasNotOneOfRightValues";
            /// <summary>
            /// MinBiggerMaxX and MinBiggerMaxY differ only in the axis their message names. The
            /// same holds for StepBelow0X and StepBelow0Y.
            /// </summary>
            public readonly string MinBiggerMaxX = "Validation.MinBiggerMaxX";
            public readonly string MinBiggerMaxY = "Validation.MinBiggerMaxY";
            public readonly string StepBelow0X = "Validation.StepBelow0X";
            public readonly string StepBelow0Y = "Validation.StepBelow0Y";
            public readonly string LabelStepBelow0 = "Validation.LabelStepBelow0";
            public readonly string StepLabelLevelCountBelow0 = "Validation.StepLabelLevelCountBelow0";

        }

        /// <summary>
        /// Captions and messages for a password prompt: a title, a password field, a repeat field,
        /// a check caption and two error messages.
        /// </summary>
        public class PasswordBoxKeys
        {
            /// <summary>
            /// Same culture rule as the other groups. Both branches hold the same six keys.
            /// </summary>
            public Dictionary<string, string> GetKeys(string culture)
            {
                if (culture.ToUpper() == "EN_GB")
                    return new Dictionary<string, string>
                    { 
                        { Title, "Password protection" }, { Password, "Password" }, { RepeatPassword, "Repeat Password" }, {Check, "Check"}, 
                        { PasswordsDontMatch, "Passwords don't match!" }, { WrongPassword, "Wrong Password" }
                    };
                else
                    return new Dictionary<string, string>
                    { 
                        { Title, "Kennwortschutz" }, { Password, "Kennwort" },  { RepeatPassword, "Kennwort wiederholen" },  {Check, "Prüfung"}, 
                        { PasswordsDontMatch, "Kennwörter stimmen nicht überein!" }, {WrongPassword, "Falsches Kennwort!"}
                    };
            }

            /// <summary>
            /// Keys begin with "PasswordBox.". Title here is a different key from
            /// ChartAxisBoth.Title and CommonSettingsFields.Title, although the field name is the
            /// same.
            /// </summary>
            public readonly string Title = "PasswordBox.Title";
            public readonly string Password = "PasswordBox.Password";
            public readonly string RepeatPassword = "PasswordBox.RepeatPassword";
            public readonly string Check = "PasswordBox.Check";
            public readonly string PasswordsDontMatch = "PasswordBox.PasswordsDontMatch";
            public readonly string WrongPassword = "PasswordBox.WrongPassword";

        }

        /// <summary>
        /// Captions for settings that every add-in has: type, position, visibility, title layout,
        /// SQL, automatic refresh and its interval, pane title bar, version, password protection,
        /// and a caption for a new add-in.
        /// </summary>
        public class CommonSettingsFieldsKeys
        {
            /// <summary>
            /// Same culture rule as the other groups. Both branches hold the same seventeen keys.
            /// </summary>
            public Dictionary<string, string> GetKeys(string culture)
            {
                // Field names used in other groups, such as Title, Visible and SQL, give different
                // key strings here, such as "CommonSettingsFields.Title". The merged table
                // therefore keeps both entries, even where the text is the same, as with "SQL".
                if (culture.ToUpper() == "EN_GB")
                    return new Dictionary<string, string>
                    { 
                        { Type, "Type" }, { Position, "Position" }, { Visible, "Visible" }, { Title, "Title" }, 
                        { TitleFont, "Title font" }, { TitleOrientation, "Title orientation" }, { TitleHeight, "Title height" }, { TitleMargin, "Title margin" }, 
                        { SQL, "SQL" }, { Refresh, "Auto Refresh" }, { Seconds, "Seconds" }, { ShowRefreshAdorner, "Show refresh adorner" }, 
                        { ShowPaneTitleBar, "Show pane title bar" }, { PaneTitle, "Pane title" }, { Version, "Version" }, { PasswordProtected, "Password protected" }, 
                        { NewAddin, "New Add-in" }
                    };
                else
                    return new Dictionary<string, string>
                    { 
                        { Type, "Typ" }, { Position, "Position" }, { Visible, "Sichtbar" }, { Title, "Titel" },
                        { TitleFont, "Schrift" }, { TitleOrientation, "Titelausrichtung" }, { TitleHeight, "Titelgröße" }, { TitleMargin, "Margin" }, 
                        { SQL, "SQL" }, { Refresh, "Automatischer Refresh" }, { Seconds, "Sekunden" }, { ShowRefreshAdorner, "Zeitgeber anzeigen" }, 
                        { ShowPaneTitleBar, "Fensterleiste anzeigen" }, { PaneTitle, "Fenstertitel" }, { Version, "Version" }, { PasswordProtected, "Add-in schützen" }, 
                        { NewAddin, "Neues Add-in" }
                    };
            }

            /// <summary>
            /// The declaration order differs from the initializer order; for example,
            /// TitleOrientation is listed before TitleHeight in GetKeys. Lookups go by key, so the
            /// order of either list carries no meaning.
            /// </summary>
            public readonly string Type = "CommonSettingsFields.Type";
            public readonly string Position = "CommonSettingsFields.Position";
            public readonly string Visible = "CommonSettingsFields.Visible";
            public readonly string Title = "CommonSettingsFields.Title";
            public readonly string TitleFont = "CommonSettingsFields.TitleFont";
            public readonly string TitleHeight = "CommonSettingsFields.TitleHeight";
            public readonly string TitleMargin = "CommonSettingsFields.TitleMargin";
            public readonly string TitleOrientation = "CommonSettingsFields.TitleOrientation";
            public readonly string SQL = "CommonSettingsFields.SQL";
            public readonly string Refresh = "CommonSettingsFields.Refresh";
            public readonly string Seconds = "CommonSettingsFields.Seconds";
            public readonly string ShowRefreshAdorner = "CommonSettingsFields.ShowRefreshAdorner";
            public readonly string ShowPaneTitleBar = "CommonSettingsFields.ShowPaneTitleBar";
            public readonly string PaneTitle = "CommonSettingsFields.PaneTitle";
            public readonly string Version = "CommonSettingsFields.Version";
            /// <summary>
            /// PasswordProtected reads "Password protected" in English but "Add-in schützen" in
            /// German, an example of texts worded per language rather than translated word for
            /// word.
            /// </summary>
            public readonly string PasswordProtected = "CommonSettingsFields.PasswordProtected";
            public readonly string NewAddin = "CommonSettingsFields.NewAddin";
        }
    }
}
