using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Telerik.Windows.Controls;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;
using Telerik.Windows.Controls.Charting;

using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Contracts.Viewable;
using VELLENO.Dashboard.Contracts.Presentable;
using VELLENO.Dashboard.FactoryPresentable;
using VELLENO.SelvoTix.MLS;
using VELLENO.Dashboard.View.RefreshDecorator;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.Dashboard.Structs.Design;
using VELLENO.Dashboard.Structs.Settings;
using VELLENO.Dashboard.Structs.DataFilter;
using static VELLENO.Dashboard.Structs.Chart.StyleSettings;
using VELLENO.Dashboard.Structs.Export;
using VELLENO.Dashboard.Structs.AddinSelectUI;
using VELLENO.Dashboard.Structs.AddinType;
using VELLENO.Dashboard.Structs.Editions;
using Telerik.Windows.Data;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.View.Connection;
using VELLENO.Dashboard.Controls.FontPicker;



namespace VELLENO.Dashboard.View
{
    public class View : IViewable
    {
        /// <summary>
        /// Can be used to capture that a Requery after e.g. changed Settings is neccessary.
        /// </summary>
        public bool brauchtRequery;
        public ViewType ViewType { get; private set; }
        public IPresentable dashPres;
        public string MyTheme { get; set; }
        public bool IsProtected
        {
            get { return dashPres.IsProtected; }
        }
        /// <summary>
        /// The connection saved with the AddIn.
        /// </summary>
        public ConnectionInfo AddinConnectionInfo { get; set; }
        public ConnectionInfo AddinGlobalConnectionInfo { get; set; }
        #region IViewable Member

        private Thread backgroundThreadRefreshTimer;
        private Dictionary<PresentableSettings, string> dashPresSettings;
        private int position;
        private Edition edition;
        private TranslationSupport ts;
        public int Position
        {
            get
            {
                // A missing Position setting, or a value that does not fit in an int, both give
                // position 1.
                if (dashPres.Settings.Keys.Contains(dashPresSettings[PresentableSettings.Position]))
                {
                    int i;
                    if (Int32.TryParse(dashPres.Settings[dashPresSettings[PresentableSettings.Position]].Value, out i))
                    {
                        return i;
                    }
                    else
                    {
                        //Es ist eine Zahl, die nicht in int gewandelt werden kann. Die Position wird auf 1 festgesetzt
                        return 1;
                    }
                }
                return 1;
            }
            set
            {
                // The setter only updates an existing Position setting. If the setting is absent,
                // the assignment is silently ignored.
                if (dashPres.Settings.Keys.Contains(dashPresSettings[PresentableSettings.Position]))
                {
                    dashPres.Settings[dashPresSettings[PresentableSettings.Position]].Value = value.ToString();
                }
            }
        }
        public Guid Guid
        {
            get
            {
                // A Guid that is present but malformed gives the empty Guid. A missing Guid
                // setting throws instead.
                if (dashPres.Settings.ContainsKey(dashPresSettings[PresentableSettings.Guid]))
                {
                    try
                    {
                        return new Guid(dashPres.Settings[dashPresSettings[PresentableSettings.Guid]].Value);
                    }
                    catch(FormatException)
                    {
                        return new Guid();
                    }
                }
                else
                {
                    throw new ArgumentNullException("Setting 'Guid' ist nicht vorhanden");
                }
            }
        }


        /// <summary>
        /// Shall the pane title bars be shown or not. Defaults to true
        /// </summary>
        public bool ShowPaneTitleBars
        {
            get
            {
                // A missing setting counts as true. Only the exact lowercase string "true" counts
                // as true when the setting is present, so "True" gives false.
                if (dashPres.Settings.Keys.Contains(dashPresSettings[PresentableSettings.ShowPaneTitleBar]))
                {
                    if (dashPres.Settings[dashPresSettings[PresentableSettings.ShowPaneTitleBar]].Value == "true") return true;
                    else return false;
                }
                else return true;
            }
            set
            {
                if (dashPres.Settings.Keys.Contains(dashPresSettings[PresentableSettings.ShowPaneTitleBar]))
                {
                    dashPres.Settings[dashPresSettings[PresentableSettings.ShowPaneTitleBar]].Value = value ? "true" : "false";

                }
            }
        }

        public void UpdateViewableProperties()
        {

            // Only settings that are present and parse correctly are copied. A missing or invalid
            // value leaves the current property value unchanged.
            if (dashPres.Settings.Keys.Contains(dashPresSettings[PresentableSettings.sichtbar]))
                Sichtbar = dashPres.Settings[dashPresSettings[PresentableSettings.sichtbar]].Value == "true" ? true : false;
            int i;
            if (dashPres.Settings.Keys.Contains(dashPresSettings[PresentableSettings.Position]))
                if (Int32.TryParse(dashPres.Settings[dashPresSettings[PresentableSettings.Position]].Value, out i))
                    position = i;

            if (dashPres.Settings.Keys.Contains(dashPresSettings[PresentableSettings.Refresh]))
                TimerRefresh = dashPres.Settings[dashPresSettings[PresentableSettings.Refresh]].Value == "true" ? true : false;
            if (dashPres.Settings.Keys.Contains(dashPresSettings[PresentableSettings.Sekunden]))
                if (Int32.TryParse(dashPres.Settings[dashPresSettings[PresentableSettings.Sekunden]].Value, out i))
                    TimerSeconds = i;
            if (dashPres.Settings.Keys.Contains(dashPresSettings[PresentableSettings.ShowRefreshAdorner]))
                ShowRefreshAdorner = dashPres.Settings[dashPresSettings[PresentableSettings.ShowRefreshAdorner]].Value == "true" ? true : false;
            if (dashPres.Settings.Keys.Contains(dashPresSettings[PresentableSettings.PaneTitle]))
                PaneTitle = dashPres.Settings[dashPresSettings[PresentableSettings.PaneTitle]].Value;
            if (dashPres.FilterProperties != null)
                FilterProperties = dashPres.FilterProperties;
        }

        #endregion

        #region IXmlEntryExchange Member

        // Diese Eigenschaft wird nur im in das Dock eingehängten Control verwendet.
        // Es darf keinesfalls versucht werden, ein UIElement aus NewAddIn in mehrere Parent-Elemente
        // einzuhängen. Das NewAddIn erzeugt eine Fehlermeldung ('kann mehrere Parent-Elemente nicht behandeln')
        // und kopiert anschließend die Werte aus NewAddIn in das gerade erstellte Folge-Element. Dies ist aus
        // irgendwelchen (vermutlich WPF spezifischen) Gründen optisch nicht darstellbar
        DockPanel addInDrawing = new DockPanel();
        
        public View(XElement xmlElement, AddinAssemblyDescription addin, ConnectionInfo globalConnect, Edition edition, VellenoWareSelectParameters vellenoWareSelectParameters, TranslationSupport translationSupport)
        {
            SetBasics(edition, translationSupport);

            // Only a non-empty element named "AddIn" that has child elements is accepted. Anything
            // else is rejected with a FormatException.
            if (xmlElement.IsEmpty || !xmlElement.HasElements || xmlElement.Name != "AddIn")
                throw new FormatException();

            Dictionary<string, XElement> temporarySettingsDict = new Dictionary<string, XElement>();
            /* Liesst die Einstellungen aus dem XML aus und validiert sie. Falsche 
             * Typen der Einstellungen werden ignoriert.
             * Sichtbarkeit, Position, Refresh und die Chart-Eigenschaften.
             */
            AddinProperties props = ReadFromXML(xmlElement, temporarySettingsDict);

            // UpdateUiOnSetter is switched on before the chart properties are handed to dashPres.
            if (props.ChartProperties != null)
            {
                props.ChartProperties.UpdateUiOnSetter = true;
            }

            // Create connection Info from global settings
            ConnectionInfo connect = new ConnectionInfo(globalConnect, true, false, edition, translationSupport);
            // The add-in's own connection gets its UI, as a new add-in's does.
            props.ConnectionInfo.CreateCryptAndUi(true);

            dashPres = FactoryPresentable.Factory.CreateDashboardPresentable(addin, temporarySettingsDict, connect, props.ConnectionInfo, this.edition, vellenoWareSelectParameters,translationSupport);
            AddinConnectionInfo = dashPres.AddinConnectionInfo;
            AddinGlobalConnectionInfo = dashPres.GlobalConnectionInfo;

            if (dashPres != null)
            {
                if (props.ChartProperties != null)
                {
                    // Dies dient dazu, dass der erste Abgleich aufs Eigenschaften, die im Design aktualisiert werden, nicht gemacht wird
                    props.ChartProperties.Axis.TakeSnapshot();
                    props.ChartProperties.Series.TakeSnapshot();
                    // Nun wird die gelesene Chart-Property in dashPres gesetzt, in anderen Eigenschaften wird geprüft ob sie anders sind als im Snapshot genommen
                    dashPres.ChartProperties = props.ChartProperties;
                }

                // In den Settings wird überprüft, ob sie gültig sind, ggf. werden sie korrigiert(Defaultwerte
                dashPres.ValidateSettings();

                if (dashPres.Settings.ContainsKey(dashPresSettings[PresentableSettings.PasswordProtected]))
                {
                    // The comparison ignores case, so "true", "True" and "TRUE" all mark the
                    // add-in as protected.
                    dashPres.IsProtected = dashPres.Settings[dashPresSettings[PresentableSettings.PasswordProtected]].Value.ToUpper() == "TRUE";
                }

                if (props.FilterProperties != null)
                {
                    dashPres.FilterProperties = props.FilterProperties;

                    if (dashPres.Settings.ContainsKey(dashPresSettings[PresentableSettings.Guid]))
                    {
                        // new Guid throws FormatException on a malformed value. Unlike the Guid
                        // property, this path does not fall back to an empty Guid.
                        dashPres.FilterProperties.Guid = new Guid(dashPres.Settings[dashPresSettings[PresentableSettings.Guid]].Value);
                    }
                }

                CaptureEvents();
            }

            // AddInPanelInitiation runs even when dashPres is null and then sets AddInPanel to
            // null.
            AddInPanelInitiation();
        }

        public View(AddinAssemblyDescription addin, ConnectionInfo globalConnect, Edition edition, VellenoWareSelectParameters vellenoWareSelectParameters, TranslationSupport translationSupport)
        {
            SetBasics(edition, translationSupport);

            // In this constructor the add-in connection is built from the global one, with
            // UseGlobalConnection set to true.
            ConnectionInfo temConnect = new ConnectionInfo(globalConnect, true, false, edition, translationSupport);
            temConnect.UseGlobalConnection = true;
            temConnect.CreateCryptAndUi(true);

            dashPres = FactoryPresentable.Factory.CreateDashboardPresentable(addin, new Dictionary<string, XElement>(), new ConnectionInfo(globalConnect, true, true, edition, translationSupport), temConnect, this.edition, vellenoWareSelectParameters, translationSupport);
            AddinConnectionInfo = dashPres.AddinConnectionInfo;
            AddinGlobalConnectionInfo = dashPres.GlobalConnectionInfo;

            if (dashPres != null)
            {
                // A new add-in starts from an empty settings dictionary, so ValidateType adds Type
                // "unbestimmt" when no type is present.
                ValidateType(dashPres.Settings);
                if (dashPres.ChartProperties != null)
                {
                    dashPres.ChartProperties.Axis.TakeSnapshot();
                    dashPres.ChartProperties.Series.TakeSnapshot();
                    dashPres.ChartProperties.UpdateUiOnSetter = true;
                    dashPres.ChartProperties = dashPres.ChartProperties;
                }
                if (dashPres != null && dashPres.FilterProperties != null && dashPres.Settings.ContainsKey(dashPresSettings[PresentableSettings.Guid]))
                    dashPres.FilterProperties.Guid = new Guid(dashPres.Settings[dashPresSettings[PresentableSettings.Guid]].Value);
                CaptureEvents();
            }

            AddInPanelInitiation();
        }

        private void SetBasics(Edition edition, TranslationSupport ts)
        {
            this.edition = edition;
            dashPresSettings = SettingNames.GetPresentableSettingNames();
            this.ts = ts;
        }

        private void CaptureEvents()
        {
            dashPres.FilterChanged += OnAddinFilterChanged;
            dashPres.TitleFontChanged += OnTitleFontChanged;
        }

        private Structs.DataFilter.FilterProperties formerFilterProps = new Structs.DataFilter.FilterProperties();
        /* Diese Liste speichert alle im Filter (genauer: der CompositeFilterDescriptorCollection) gespeicherten Filterkriterien als Strings.
         * Der Zugriff auf den Filter erzeugt nicht unbedingt ein leeres Objekt. Einige Add-Ins entsprechen beim Zugriff auf den
         * Datenfilter nach Neustart und Laden aus der Datei nicht dem zuletzt vom Nutzer gewählten Filter. Daher wurde diese 
         * Liste zum Zwischenspeichen der im Filter enthaltenen Descriptoren hinzugefügt. Der Filter wurde trotzdem beibehalten,
         * um ggf. von aussen gesetzte Filter aufzufangen und zu eigenen Zwecken zu verwenden.
         */
        private List<string> formerFilterDescriptorStrings = new List<string>();

        private void AdornDrawing()
        {
            // Adorners are managed only outside the Express edition. Existing adorners on each
            // Border child are always removed first, so repeated calls do not stack countdown
            // overlays.
            if (edition != Edition.Express)
            {
                bool withoutCountdown = true;
                // The countdown overlay is shown only when both the timer refresh and the adorner
                // flag are on.
                if (TimerRefresh && ShowRefreshAdorner)
                {
                    withoutCountdown = false;
                }
                /* Iterate through the children of addInDrawing and decorate every border.
                */
                foreach (UIElement element in addInDrawing.Children)
                {
                    if (element.GetType() == typeof(Border))
                    {
                        AdornerLayer myAdornerLayer = AdornerLayer.GetAdornerLayer(element);
                        // The adorner layer is null while the element is not yet in a visual tree
                        // that has an adorner layer. In that case the element is skipped.
                        if (myAdornerLayer != null)
                        {
                            Adorner[] currentAdorners = myAdornerLayer.GetAdorners(element);
                            if (currentAdorners != null)
                            {
                                foreach (Adorner adorner in currentAdorners)
                                {
                                    myAdornerLayer.Remove(adorner); // Aktuellen (ggf vorhandenen) Decorator entfernen
                                }
                            }

                            if (!withoutCountdown)
                            {
                                // The countdown starts at TimerSeconds. This overlay is rebuilt on
                                // every redraw or requery.
                                myAdornerLayer.Add(new GenericAdorner(element, new RefreshTimer() { Width = 58, Height = 58, From = TimerSeconds }, AdornerPosition.BottomRight, AdornerPlacement.In)); // Neuen Decorator erzeugen und hinzufügen
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Initiates a AddinProperties object, which may not expose a ChartProperties, if the
        /// AddIn is not a chart or not set. Also capture the dict used to fill the 
        /// dashboard presentable object as a parameter.
        /// </summary>
        /// <returns></returns>
        internal AddinProperties ReadFromXML(XElement xmlElement, Dictionary<string, XElement> tempSettings)
        {          
            ChartProperties chartProperties = null;
            FilterProperties filterProperties = null;
            ReadConnectionResult connectResult = null;

            Dictionary<Structs.Settings.PresentableSettings, string> presentableSettings = SettingNames.GetPresentableSettingNames();

            // If a "Connection" subelement exists, then this should be the connection subelement
            if (xmlElement.Elements("Connection").Count() > 0)
            {
                connectResult = ConnectionReadXml.ReadXmlToConnection(xmlElement.Elements("Connection").First(), this.edition, this.ts);
            }
            else
            {
                connectResult = ConnectionReadXml.ReadXmlToConnection(xmlElement, this.edition, this.ts);
            }

            foreach (XElement element in xmlElement.Elements())
            {
                if (element.Name == "ChartProperties")
                {
                    chartProperties = ChartPropertiesReadXml.ReadXmlToChartProperties(element, ts);
                }
                else if (element.Name == "FilterProperties")
                {
                    filterProperties = FilterPropertiesReadXml.ReadXmlToFilterProperties(element);
                }
                else if (element.Name != "Connection" && element.Name != dashPresSettings[PresentableSettings.VellenoServer] && element.Name != dashPresSettings[PresentableSettings.VellenoUser] && element.Name != dashPresSettings[PresentableSettings.Database] && element.Name != dashPresSettings[PresentableSettings.VellenoPassword] && element.Name != dashPresSettings[PresentableSettings.Port] && element.Name != dashPresSettings[PresentableSettings.EMS] && element.Name != dashPresSettings[PresentableSettings.AllArticles])
                {

                    // The stored protection password is decrypted into a fresh element. All other
                    // settings are kept as the original XElements from the file.
                    if (element.Name == presentableSettings[PresentableSettings.ProtectionPassword])
                    {
                        tempSettings.Add(
                            element.Name.ToString(),
                            new XElement(element.Name, 
                                new CryptTools().GetDecryptedString(element.Value)
                                )
                            );
                    }
                    else
                    {
                    
                        tempSettings.Add(element.Name.ToString(), element);
                    }
                }

                
            }

            // ValidateType can throw ArgumentException for an unknown add-in type.
            // ValidateSettings with autocorrection then adds missing defaults before the
            // dictionary goes to the factory.
            ValidateType(tempSettings);
            ValidateSettings(tempSettings, true);

            return new AddinProperties() { ChartProperties = chartProperties, FilterProperties = filterProperties, ConnectionInfo = connectResult.ConnectionInfo };
        }

        /// <summary>
        /// Calls functions to create XML-content from properties. The functions use all properties from the dashboard-presentable,
        /// so there is no other information written to XML.
        /// </summary>
        public XElement WriteToXML()
        {
            XElement xmlElement = new XElement("AddIn");
            // wenn Addin zu exportieren, dann Export im Saveas-Dialog mit gesetztem bool aufrufen. Irgendwer nimmt an dieser Stelle dann das Globale Login wieder raus.

            if (dashPres.AddinConnectionInfo != null)
            {
                // When the add-in is being exported and it uses the global connection, the global
                // connection is written as the add-in's own connection, with UseGlobalConnection
                // set to false. This way the exported XML carries its own connection data.
                if (willAddinBeExported && dashPres.AddinConnectionInfo.UseGlobalConnection)
                {
                    ConnectionInfo temConnectInfo = new ConnectionInfo(dashPres.GlobalConnectionInfo, true, false, edition, ts);
                    temConnectInfo.UseGlobalConnection = false;
                    xmlElement.Add(
                        ConnectionWriteXml.WriteConnectionToXML(temConnectInfo)
                        );
                }
                else
                {
                    xmlElement.Add(
                        ConnectionWriteXml.WriteConnectionToXML(dashPres.AddinConnectionInfo)
                        );
                }
            }

            // The export flag applies to one write only. PrepareForSaveAs must be called again
            // before the next export.
            willAddinBeExported = false;

            Dictionary<Structs.Settings.PresentableSettings, string> presentableSettings = SettingNames.GetPresentableSettingNames();
            foreach (XElement tempSetting in dashPres.Settings.Values)
            {
                // The protection password is encrypted on write. ReadFromXML decrypts the element
                // with the same name, so the two must stay symmetric, or a saved file cannot be
                // read back correctly.
                if (tempSetting.Name == presentableSettings[PresentableSettings.ProtectionPassword])
                {
                    xmlElement.Add(
                        new XElement(tempSetting.Name, new CryptTools().GetEncryptedString(tempSetting.Value))
                        );
                }
                else
                {
                    xmlElement.Add(
                        new XElement(tempSetting)
                        );
                }
            }

            if (dashPres.ChartProperties != null)
            {
                xmlElement.Add(ChartPropertiesWriteXml.WriteChartPropertiesToXML(dashPres.ChartProperties));
            }

            if (dashPres.FilterProperties != null)
            {
                xmlElement.Add(FilterPropertiesWriteXml.WriteFilterPropertiesToXML(dashPres.FilterProperties));
            }
            return xmlElement;
        }

        /// <summary>
        /// Hier nur, wenn sich die Filterung, die Security oder die Anzeigeinformationen ändern.
        /// Siehe auch requeryView.
        /// </summary>
        public void RedrawView()
        {
                if (Sichtbar)
                {
                    dashPres.RedrawView();
                    AdornDrawing();
                }

            
        }

        /// <summary>
        /// Wird im Dashboard zum Anzeigen und Erstellen des Addins aufgerufen. Wird nicht aufgerufen
        /// bei ausschließlichem Scroll- oder Layoutvorgängen.
        /// </summary>
        public void RequeryView(bool withDataBinding)
        {
            // A table view is requeried even when it is hidden. Every other view type is
            // requeried only while visible.
            if (Sichtbar || ViewType==ViewType.Tabelle)
            {
                dashPres.RequeryView(withDataBinding);
                brauchtRequery = false;
                // Wird die requeryView nicht nur kurz vor dem Anzeigen aufgerufen, sondern jedesmal wenn ein zusätzlicher Layoutprozess im DashboardView angestoßen wird,
                // dann wird für jedes Addin auch die Adorner-Animation erstellt . Ursache ist auf dem Wege von requeryView nach show view - evtl ein anderes Eleemnt der View neu zu zeichnen. 
                RefreshEverySeconds();
                AdornDrawing();

            }
        }

        /// <summary>
        /// DockPanel to present Addin in to the DashboardView
        /// Wird im Dashboard beim Auswählen, Neugenerieren und Exportieren aufgerufen.
        /// </summary>
        public DockPanel ShowSettings()
        {
            return dashPres.DeliverSettingsPanel();
        }


        /// <summary>
        /// Checks the Semantic of the Elements in xmlElement. Sets value of settingsDict to defaults if autokorrektur==true, when Values are invalid.
        /// </summary>
        /// <param name="settingsDict">Settings which should be validated</param>
        /// <param name="autoKorrektur">If true the settingsDict-values wil be set to valid values, if the values are invalid.</param>
        /// <returns>Returns 'allesOK' if every Setting is valid. Returns an error-string which describes the invalid Settings if one or many Settings are invalid.</returns>
        public string ValidateSettings(Dictionary<string, XElement> settingsDict, bool autoKorrektur)
        {
            int i;
            string returnString = "";

            Dictionary<PresentableSettings, string> presentableSettings = SettingNames.GetPresentableSettingNames();
            if (!settingsDict.Keys.Contains(presentableSettings[PresentableSettings.Typ]))
            {
                settingsDict.Add(presentableSettings[PresentableSettings.Typ], new XElement(presentableSettings[PresentableSettings.Typ], "unbestimmt"));
            } 
            
            if (!settingsDict.Keys.Contains(presentableSettings[PresentableSettings.Titel]))
            {
                settingsDict.Add(presentableSettings[PresentableSettings.Titel], new XElement(presentableSettings[PresentableSettings.Titel], "Titel"));
            }
            
            if (!settingsDict.Keys.Contains(presentableSettings[PresentableSettings.TitelGroesse]))
            {
                // Missing values are added without being reported. Only a value that is present
                // but not a number goes into the returned message.
                settingsDict.Add(presentableSettings[PresentableSettings.TitelGroesse], new XElement(presentableSettings[PresentableSettings.TitelGroesse], "16"));
            }
            else
            {
                if (!Int32.TryParse(settingsDict[presentableSettings[PresentableSettings.TitelGroesse]].Value, out i))
                {
                    returnString += "Titelgröße ist keine Zahl\n";
                    if (autoKorrektur)
                    {
                        settingsDict[presentableSettings[PresentableSettings.TitelGroesse]].Value = "16";
                    }
                }
            }
            if (!settingsDict.Keys.Contains(presentableSettings[PresentableSettings.TitelHorizontaleAusrichtung]))
            {
                settingsDict.Add(presentableSettings[PresentableSettings.TitelHorizontaleAusrichtung], new XElement(presentableSettings[PresentableSettings.TitelHorizontaleAusrichtung], "0"));
            }
            else
            {
                if (!Int32.TryParse(settingsDict[presentableSettings[PresentableSettings.TitelHorizontaleAusrichtung]].Value, out i))
                {
                    returnString += "Titelausrichtung ist keine Zahl\n";
                    if (autoKorrektur)
                    {
                        // A non-numeric alignment is corrected to "1", while a missing alignment
                        // defaults to "0".
                        settingsDict[presentableSettings[PresentableSettings.TitelHorizontaleAusrichtung]].Value = "1";
                    }
                }
            }

            if (!settingsDict.Keys.Contains(presentableSettings[PresentableSettings.Position]))
            {
                settingsDict.Add(presentableSettings[PresentableSettings.Position], new XElement(presentableSettings[PresentableSettings.Position], "1"));
            }
            else
            {
                if (!Int32.TryParse(settingsDict[presentableSettings[PresentableSettings.Position]].Value, out i))
                {
                    returnString += "Position ist keine Zahl\n";
                    if (autoKorrektur)
                    {
                        settingsDict[presentableSettings[PresentableSettings.Position]].Value = "1";
                    }
                }
            }
            if (!settingsDict.Keys.Contains(presentableSettings[PresentableSettings.Theme]))
            {
                settingsDict.Add(presentableSettings[PresentableSettings.Theme], new XElement(presentableSettings[PresentableSettings.Theme], ""));
            }

            // The method returns "allesOK" only when nothing invalid was found. Otherwise it
            // returns one line per invalid setting.
            if (returnString == "") return "allesOK";
            else return returnString;
        }

        public bool AreSettingsComplete()
        {
            int i;
            bool returnBool = true;
            // This check uses the literal setting keys rather than the name table. It returns
            // false as soon as any required setting is missing or any numeric value does not
            // parse.
            if (!dashPres.Settings.Keys.Contains("Typ")) returnBool = false;
            if (!dashPres.Settings.Keys.Contains("Titel")) returnBool = false;
            if (!dashPres.Settings.Keys.Contains("TitelGroesse"))
            {
                returnBool = false;
            }
            else
            {
                if (!Int32.TryParse(dashPres.Settings["TitelGroesse"].Value, out i)) returnBool = false;
            }
            if (!dashPres.Settings.Keys.Contains("TitelHorizontaleAusrichtung"))
            {
                returnBool = false;
            }
            else
            {
                if (!Int32.TryParse(dashPres.Settings["TitelHorizontaleAusrichtung"].Value, out i)) returnBool = false;
            }
            if (!dashPres.Settings.Keys.Contains("Position"))
            {
                returnBool = false;
            }
            else
            {
                if (!Int32.TryParse(dashPres.Settings["Position"].Value, out i)) returnBool = false;
            }
            return returnBool;
        }

        private void ValidateType(Dictionary<string, XElement> settingsDict)
        {
            Dictionary<Structs.Settings.PresentableSettings, string> presentableSettings = SettingNames.GetPresentableSettingNames();
            string key = presentableSettings[PresentableSettings.Typ];
            if (!settingsDict.Keys.Contains(key))
            {
                settingsDict.Add(key, new XElement(key, "unbestimmt"));
            }
            else
            {
                try
                {
                    string xElementValue = settingsDict[key].Value;
                    // Enum.Parse also accepts numeric strings. A text that names no value throws
                    // ArgumentException, and both that and OverflowException are rethrown with the
                    // unknown type in the message.
                    ViewType viewType = (ViewType)Enum.Parse(typeof(ViewType), xElementValue);

                    ViewType = viewType;
                }
                catch (ArgumentException)
                {
                    ArgumentException e = new ArgumentException("Fehler im XML:\nUnbekannter AddInTyp: " + settingsDict[key].Value);
                    throw e;
                }
                catch (OverflowException)
                {
                    ArgumentException e = new ArgumentException("Fehler im XML:\nUnbekannter AddInTyp: " + settingsDict[key].Value);
                    throw e;
                }
            }
        }

        #endregion

        #region IViewable Member

        /// <summary>
        /// Baut die anzuzeigende Reportview zusammen. Muss in der Dashboardview vor jedem Anzeigen aufgerufen werden.
        /// </summary>
        public DockPanel ShowView()
        {
            // Diese Eigenschaften wird ein das Dock eingehängt. Immer mindestens einmal vor dem Anzeigen setzen.
            addInDrawing = dashPres.DeliverDrawing();
            // The drawing is fetched again before each display. The adorners have to be reapplied
            // to the new Border children.
            AdornDrawing();

            return addInDrawing;
        }

        // Diese Funktion regt das Neuladen des Addins an. Sie wird aufgerufen, falls das Addin
        // als Wert "TimerRefresh->1" in den Presentable-Settings enthält. Dann wird die Funktion
        // RequeryDBThreaded angelegt, die in einem eigenen Thread weiterarbeitet
        private void RefreshEverySeconds()
        {
            // Timer refresh runs only outside the Express edition, only when the TimerRefresh
            // setting is literally "true", and only for a positive TimerSeconds. Any earlier
            // refresh thread is aborted first, so at most one refresh thread per view is alive
            // after this call.
            if (edition != Edition.Express && dashPres.Settings.Keys.Contains(dashPresSettings[PresentableSettings.Refresh]) && dashPres.Settings[dashPresSettings[PresentableSettings.Refresh]].Value == "true" && TimerSeconds > 0)
            {
                if (backgroundThreadRefreshTimer != null)
                    backgroundThreadRefreshTimer.Abort();
                backgroundThreadRefreshTimer = new Thread(new ParameterizedThreadStart(RequeryDBThreaded));
                backgroundThreadRefreshTimer.IsBackground = true;

                // Create instruction on how to refresh
                TimerRefreshInfo refreshInfo = new TimerRefreshInfo(Dispatcher.CurrentDispatcher, TimerSeconds * 1000);

                // Start thread to refresh every 'x' seconds
                backgroundThreadRefreshTimer.Start(refreshInfo);
            }
        }

        // Diese Funktion beinhaltet die Kommunikation zwischen dem Dashboardview-Thread und einem im
        // Hintergrund parallel ablaufenden TimerRefresh-Thread.

        // Es kann nicht direkt auf die Variablen des DashboardViews zugegriffen werden, daher wird
        // RequeryView über den Dispatcher des DashboardViews aufgerufen
        protected void RequeryDBThreaded(object argument)
        {
            // Erst nach TimerRefreshInfo casten
            TimerRefreshInfo info = (TimerRefreshInfo)argument;
            Dispatcher viewDispatcher = info.CurrentDispatcher;
            // RefreshMilliseconds is TimerSeconds * 1000, so 30 seconds gives 30000.
            // Only a value in the open range from 0 to int.MaxValue leads to a sleep.
            if (info.RefreshMilliseconds > 0 && info.RefreshMilliseconds < int.MaxValue)
            {
                Thread.Sleep(info.RefreshMilliseconds);
                // The requery is queued on the view's dispatcher at SystemIdle priority because
                // RequeryView touches UI objects that belong to the dispatcher thread. RequeryView
                // calls RefreshEverySeconds again, so each refresh starts the next thread, and the
                // chain keeps going as long as the timer stays enabled.
                viewDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new Action<bool>(RequeryView), true);
                // Nach dem Auffrischen wird die Funktion nochmal aufgerufen
                Thread.Sleep(info.RefreshMilliseconds);
            }
        }

        private void DummyFillTestProps()
        {
            dashPres.ChartProperties.Title.Text = "Bla";
            dashPres.ChartProperties.Legend.chartLegendPosition = Structs.Chart.LegendSettings.ChartLegendPosition.Right;

            dashPres.ChartProperties.Series.SeriesList.Add(new SeriesSingleSettings());
            dashPres.ChartProperties.Series.SeriesList.Add(new SeriesSingleSettings());
            dashPres.ChartProperties.Series.SeriesList.Add(new SeriesSingleSettings());
            dashPres.ChartProperties.Series.NumSeriesMax = 4;

            dashPres.ChartProperties.Series.ChartInfoColumns.AddRange(new List<string>() { "Werte", "Labels Torte", "Labels Legende", "ToolTip" });

            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("Werte", "City");
            dict.Add("Labels Legende", "Extension");

            dashPres.ChartProperties.Series.SeriesList[0].SeriesColumnMappings = dict;

            dashPres.ChartProperties.Axis.SettingsAxisX.Add(new AxisXSettings());

            dashPres.ChartProperties.Axis.SettingsAxisY.Add(new AxisBothSettings());
            dashPres.ChartProperties.Axis.SettingsAxisY.Add(new AxisBothSettings());

            dashPres.ChartProperties.Axis.AxisInfoColumns.AddRange(new List<string>() { "Tick Labels" });
        }

        #endregion

        /// <summary>
        /// Receives the SettingsChanged struct from the Addin - if needed.
        /// </summary>
        public SettingsChanged SettingsChanged
        {
            get { return dashPres.SettingsChanged; }
            set
            {
                dashPres.SettingsChanged = value;
            }
        }

        private bool showRefreshAdorner = false;
        /// <summary>
        /// Wird auf 'true' gesetzt, wenn der Rahmen der View animiert werden soll.
        /// </summary>
        public bool ShowRefreshAdorner
        {
            get { return showRefreshAdorner; }
            set
            {
                // Setting this flag redraws the adorners at once.
                showRefreshAdorner = value;
                AdornDrawing();
            }
        }

        #region IView Entry Visible Member
        public event EventHandler SetToVisible;
        protected virtual void FireSetToVisible(bool ShallbeVisible)
        {
            if (SetToVisible != null)
            {
                SetToVisible(this, null);
            }
        }

        public bool Sichtbar
        {
            get
            {
                if (dashPres.Settings.Keys.Contains(dashPresSettings[PresentableSettings.sichtbar]))
                {
                    if (dashPres.Settings[dashPresSettings[PresentableSettings.sichtbar]].Value == "true") return true;
                    else return false;
                }
                else return true;
            }
            set
            {
                // FireSetToVisible is raised even when no sichtbar setting exists to store the
                // value.
                if (dashPres.Settings.Keys.Contains(dashPresSettings[PresentableSettings.sichtbar]))
                {
                    dashPres.Settings[dashPresSettings[PresentableSettings.sichtbar]].Value = value ? "true" : "false";

                }
                FireSetToVisible(value);
            }
        }
        #endregion

        #region IView PaneTitle Change Member

        // Ist der Paneltitel bereits vom Nutzer geändert worden?
        public bool IsPaneTitleUserGenerated
        {
            get
            {
                // A missing flag counts as user-generated.
                if (dashPres.Settings.Keys.Contains("IsPaneTitleUserGenerated"))
                {
                    if (dashPres.Settings["IsPaneTitleUserGenerated"].Value == "true") return true;
                    else return false;
                }
                else return true;
            }
        }

        private string paneTitle;
        public string PaneTitle
        {
            get { return paneTitle; }
            set 
            {
                // The title is stored only when the PaneTitle setting exists and the value
                // actually changes. Each change marks the title as user-generated and raises
                // PaneTitleChanged.
                if (dashPres.Settings.Keys.Contains(dashPresSettings[PresentableSettings.PaneTitle]))
                {
                    if (value != this.paneTitle)
                    {
                        dashPres.Settings[dashPresSettings[PresentableSettings.PaneTitle]].Value = value;
                        this.paneTitle = value;
                        if (dashPres.Settings.Keys.Contains("IsPaneTitleUserGenerated"))
                            dashPres.Settings["IsPaneTitleUserGenerated"].Value = "true";
                        FirePaneTitleChanged();
                    }
                }
            }
        }
        #endregion


        #region IRefreshable 

        public event EventHandler PaneTitleChanged;
        protected virtual void FirePaneTitleChanged()
        {
            if (PaneTitleChanged != null)
            {
                PaneTitleChanged(this, null);
            }
        }

        private bool timerRefresh = false;
        public bool TimerRefresh
        {
            get { return timerRefresh; }
            set
            {
                // Turning the timer off aborts any running refresh thread at once.
                timerRefresh = value;

                // Thread ist schon gestartet, Wert wurde geändert -> Thread runter fahren
                if (!value && backgroundThreadRefreshTimer != null)
                    backgroundThreadRefreshTimer.Abort();
            }
        }

        private int timerSeconds = 0;
        public int TimerSeconds 
        {
            get { return timerSeconds; }   
            set
            {
                int old = timerSeconds;
                timerSeconds = value;
                
                // Thread ist schon gestartet, Wert wurde geändert -> Thread runter fahren
                if (value != old && backgroundThreadRefreshTimer != null)
                    backgroundThreadRefreshTimer.Abort();
            }
        }
        #endregion IView Refresh Member

        #region IViewDecorator Member

        public DockPanel AddInPanel
        {
            get;set;
        }

        // Diese Funktion enthält Methoden, die das Addins nach dem Initialisieren dashPres in einen
        // verwertbaren Zustand bringen.
        private void AddInPanelInitiation()
        {
            if (dashPres != null)
            {
                addInDrawing = dashPres.DeliverDrawing();
                try
                {
                    // When there are no chart properties, or no color for the theme, the lookup
                    // throws and the background falls back to white.
                    SolidColorBrush brush = new SolidColorBrush(BackgroundColorsForThemes.GetColor(dashPres.ChartProperties.TelerikStyle.Theme));
                    addInDrawing.Background = brush;
                }
                catch
                {
                    addInDrawing.Background = System.Windows.Media.Brushes.White;
                }
                
                this.AddInPanel = addInDrawing;
            }
            else
            {
                this.AddInPanel = null;
            }
        }


        public override string ToString()
        {
            // This returns null until a pane title has been set.
            return paneTitle;
        }

        #endregion

        #region IDataFilter
        public FilterProperties FilterProperties
        {
            get
            {
                return dashPres.FilterProperties;
            }
            set
            {
                // The filter is always assigned and always raises FilterParticipantsChanged,
                // because the comparison currently reports every value as different.
                if (IsValueDifferentFromLocalCopy(value))
                {
                    dashPres.FilterProperties = value;
                    FireFilterParticipantsChanged();
                }
            }
        }

        private void CopyFilterPropertiesToLocalValues(FilterProperties filter)
        {
            formerFilterProps.ParticipatingAddins.Clear();
            foreach (AddinRepresentation representation in filter.ParticipatingAddins)
            {
                formerFilterProps.ParticipatingAddins.Add(representation);
            }

            formerFilterProps.ExistingAddins.Clear();
            foreach (AddinRepresentation representation in filter.ExistingAddins)
            {
                formerFilterProps.ExistingAddins.Add(representation);
            }

            formerFilterProps.FilterXML = filter.FilterXML;

            // The Filter field shares the same collection object as the source, while the
            // descriptor strings are taken as a snapshot of its contents at this point.
            formerFilterProps.Filter = filter.Filter;
            formerFilterDescriptorStrings.Clear();
            foreach (IFilterDescriptor descriptor in filter.Filter)
            {
                if (descriptor is FilterDescriptor)
                {
                    formerFilterDescriptorStrings.Add(descriptor.ToString());
                }
            }
        }

        /// <summary>
        /// Vergleicht die von außen in das Addin geschriebenen Filter-Eigenschaften mit den letzten Eigenschaften. Dies ist notwendig, weil das Add-in ein Objekt manipuliert und wieder wegschreibt, was dann auch gleichzeitig das lokale Objekt manipuliert. 
        /// Es muss daher beim Prüfen auf Unterschiedlichkeit vermittels des Vergleichsoperators ein leeres FilterProperties-Objekt verwendet werden. Wir haben hier aber eine irre Struktur inkl. einer kassierenden
        /// GUI in Version 4.13. Da dies viel Zeit kostet und unbezahlte Arbeit ist, bleibt das wie es ist und die prüfende Funktion tut nichts. Besser: 
        /// Umbau auf CopyByValue-Standard
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        private bool IsValueDifferentFromLocalCopy(FilterProperties filter)
        {
            return true;
        }

        private bool AreFiltersDifferent(CompositeFilterDescriptorCollection a, CompositeFilterDescriptorCollection b)
        {
            if (a == null && b == null)
                return false;
            // A null collection differs from a non-null one. Items are compared by position, so
            // the same descriptors in a different order count as different.
            if (a == null && b != null || a != null && b == null)
                return true;
            if (a.Count() != b.Count())
                return true;
            for (int i = 0; i < a.Count(); i++)
            {
                if (a[i] is FilterDescriptor && b[i] is FilterDescriptor)
                {
                    if ((a[i] as FilterDescriptor).Member != (b[i] as FilterDescriptor).Member)
                        return true;
                    if ((a[i] as FilterDescriptor).Operator != (b[i] as FilterDescriptor).Operator)
                        return true;
                    // Values are compared by their ToString result, for example 5 and "5" count as
                    // equal.
                    if (((a[i] as FilterDescriptor).Value).ToString() != ((b[i] as FilterDescriptor).Value).ToString())
                        return true;
                }
                else if (a[i] is CompositeFilterDescriptorCollection && b[i] is CompositeFilterDescriptorCollection)
                {
                    if (AreFiltersDifferent(a[i] as CompositeFilterDescriptorCollection, b[i] as CompositeFilterDescriptorCollection))
                        return true;
                }
            }
            return false;
        }

        private bool AreFiltersDifferent(CompositeFilterDescriptorCollection a, List<string> strings)
        {
            if (a == null && strings.Count() == 0)
                return false;
            if (a == null && strings.Count() != 0 || a != null && strings.Count() == 0)
                return true;
            // The length is checked against the field formerFilterDescriptorStrings rather than
            // the strings parameter.
            if (a.Count() != formerFilterDescriptorStrings.Count())
                return true;
            for (int i = 0; i < a.Count(); i++)
            {
                if (a[i] is FilterDescriptor)
                {
                    if ((a[i] as FilterDescriptor).ToString() != strings[i])
                        return true;
                }
            }
            return false;
        }

        private bool AreAddinRepresentationsDifferent(List<AddinRepresentation> a, List<AddinRepresentation> b)
        {
            if (a.Count != b.Count)
                return true;
            for (int i = 0; i < a.Count; i++)
            {
                // Add-in representations are compared by position, using their description, Guid
                // and view type.
                if (a[i].Description != b[i].Description)
                    return true;
                else if (a[i].Guid != b[i].Guid)
                    return true;
                else if (a[i].ViewType != b[i].ViewType)
                    return true;
            }
            return false;
        }

        #endregion


        #region IDataFilterChanged
        public event EventHandler FilterParticipantsChanged;
        protected virtual void FireFilterParticipantsChanged()
        {
            if (FilterParticipantsChanged != null)
            {
                DataFilterChangedEventArgs a = new DataFilterChangedEventArgs(FilterProperties);
                FilterParticipantsChanged(this, a);
            }
        }
        #endregion

        #region IDataFilterConditionChanged
        public event EventHandler FilterConditionsChanged;
        protected virtual void FireFilterConditionsChanged()
        {
            if (FilterConditionsChanged != null)
            {
                DataFilterChangedEventArgs a = new DataFilterChangedEventArgs(FilterProperties);
                FilterConditionsChanged(this, a);
            }
        }

        private void OnAddinFilterChanged(object sender, EventArgs e)
        {
            // Only filter changes raised by a presentable with DataFilterChangedEventArgs are
            // passed on as FilterConditionsChanged.
            if (sender is IPresentable && e is DataFilterChangedEventArgs)
            {
                FireFilterConditionsChanged();
            }
        }
        #endregion
        #region IExportableFromView
        public void ExportAddIn(ExportFormat format)
        {
            if (dashPres != null)
            {
                dashPres.ExportAddIn(format);
            }
        }

        public void ExportAddInData(ExportFormatData format)
        {
            if (dashPres != null)
            {
                dashPres.ExportAddInData(format);
            }
        }
        #endregion

        #region IIMSWareViewable

        public void SetPaneTitleInUI(string paneTitle)
        {
            if (dashPres != null)
            {
                dashPres.SetPaneTitleInUI(paneTitle);
            }
        }

        public void SetExistingAddins(List<AddinRepresentation> addins)
        {
            if (dashPres != null)
            {
                dashPres.SetExistingAddins(addins);
            }
        }

        public void AddDataFilter(FilterProperties filter)
        {
            if (dashPres != null)
            {
                dashPres.AddDataFilter(filter);
            }
        }

        public void RemoveDataFilter(FilterProperties filter)
        {
            if (dashPres != null)
            {
                dashPres.RemoveDataFilter(filter);
            }
        }

        public void SetTelerikTheme(TelerikTheme theme)
        {
            if (dashPres != null)
            {
                dashPres.SetTelerikTheme(theme);
            }
        }

        /// <summary>
        /// Diese Methode dient dazu, VELLENOWare-Addin zu informieren, dass evtl. eine Zertifikatsdatei angelegt ist, die dann vom Addin
        /// gelöscht werden muss.
        /// </summary>
        public void ApplicationClosing()
        {
            if (dashPres != null)
            {
                dashPres.ApplicationClosing();
            }
        }

        /// <summary>
        /// Validiert die Einstellungen des Addins, indem zunaechst die Eigenschaften aus den UIs ausgelesen sind. Bei leeren oder fehlerhaften Eingabefeldern
        /// wird gewarnt und der Wert bleibt in der UI leer, bzw. erhaelt die alte Farbeinstellung neu.
        /// 
        /// Liefert das Property-Settings namens "LastValid" die Aussage, ob die gewählten Settings für das Diagramm konsistent sind. Ein bereits 
        /// ein bereits gerenderter Diagrammtyp ist weiterhin verwendbar.
        /// Dies wird an den Nutzer wg. Umparametrierungs-Trerminologie kommuniziert.
        /// </summary>
        /// <returns></returns>
        public SettingsValidationResult ValidateAndSaveSettingsFromUI()
        {
            if (dashPres != null)
            {
                return dashPres.ValidateAndSaveSettingsFromUI();
            }
            return null;
        }

        /// <summary>
        /// Diese Ermöglicht es dem übergeordneten Container, eine Abfrage auf veränderte Einstellungen zu machen, und will dann
        /// evtl. die Auqnstellungen zurücksetzen. Alternative Vorgehensweise ist ValidateSettings.
        /// </summary>
        public void RefillSettingsUI()
        {
            dashPres.RefillSettingsUI();
        }

        /// <summary>
        /// Veranlasst das Überschreiben der im Addin gespeicherten Verbindungseigenschaften.
        /// </summary>
        public void SetGlobalConnection(ConnectionInfo connect, bool withDataBinding)
        {
            if (dashPres != null)
            {
                dashPres.SetGlobalConnection(connect, withDataBinding);
            }
        }

        /// <summary>
        /// Diese Methode dient dazu, es allen Addin's zu ermöglichen, die SettingsUI zurück in die persistenten Settings
        /// zurückzusetzen. Eigentlich bislang nur für den Aufruf beim Export benutzt. Diese ist ua. erforderlich waren, weil der saveFileDialog aufruft. 
        /// Die verwendeten Nutzereingaben (respektive genauer deren Widgets) sind teilweise in der Settings-UI untergebracht.
        /// Wird als Eigenschaft festgehalten, sodass die einzelnen Addins dies entweder in der Settings-UI anzeigen, also das Value sich selbst synchronisieren, oder die Änderungen zurücknehmen.
        /// Im ValidateAndSaveSettingsFromUI muss dann sichergestellt werden, dass alle hier initialisierten Werte wieder weggeschrieben werden.
        /// </summary>
        public void UndoChanges()
        {
            dashPres.UndoChanges();
        }

        /// <summary>
        /// Eine Methode zur Behandlung der saving-Events, z.B. bei einem Export des Diagramms und damit im Zusammenhang mit der Settings-UI.
        /// </summary>
        /// <returns></returns>
        public SettingsValidationResult SaveSettings()
        {
            if (dashPres != null)
            {
                // Saving runs the same validate-and-save path as ValidateAndSaveSettingsFromUI.
                return dashPres.ValidateAndSaveSettingsFromUI();
            }
            return null;
        }

        bool willAddinBeExported = false;
        /// <summary>
        /// Einige Addins müssen noch einmal Aktionen durchführen, bevor eine Exportierung des AddIns stattfinden kann, die nur im Saveas-Dialog(!)
        //  bzw. im Konstrukt View + Addin im Dashboard (normalerweise CreateDashboardPresentable) durchgeführt werden können.
        /// </summary>
        public void PrepareForSaveAs()
        {
            willAddinBeExported = true;
        }

        public SettingsValidationResult ValidateSettings()
        {
            if (dashPres != null)
            {
                return dashPres.ValidateSettings();
            }
            return null;
        }

        public void ResetZooming(ZoomReset reset)
        {
            if (dashPres != null)
            {
                dashPres.ResetZooming(reset);
            }
        }

        public void OnActivated()
        {
            if (dashPres != null)
            {
                dashPres.OnActivated();
            }
        }

        /// <summary>
        /// Diese Eigenschaft informiert den WPFPerformanceView, ob ein Plotter vorliegt, und damit ein Scrollen unterbunden werden muss.
        /// </summary>
        public bool ParticipatesInScrolling
        {
            get { return dashPres.ParticipatesInScrolling; }
        }

        public bool ParticipatesInZooming
        {
            get { return dashPres.ParticipatesInZooming; }
        }

            private VELLENO.Dashboard.Controls.FontPicker.FontProperties fontProperties { get; set; }

        /// <summary>
        /// Datagridview for showing ExportData
        /// </summary>
        public UserControl RadGridView
        {
            get
            {
                return dashPres.RadGridView;
            }
        }
        
        private void OnTitleFontChanged(object sender, EventArgs e)
        {
            if (sender is IPresentable && e is FontPickerReturnArgs)
            {
                fontProperties = (e as FontPickerReturnArgs).FontProps;
            }
        }
        #endregion
    }

}
