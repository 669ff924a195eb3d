/*
 * Holds the state every add-in shares: the translation source with its section, the settings
 * dictionary and its change flag, the BasicDB query, and three DockPanels the host fetches through
 * the Deliver methods. The constructor builds the section and the query from the translation
 * source, so db exists from the start but has no connection or parameters until SetBasics runs.
 * Querying, drawing, validation, the settings UI and export are left to subclasses through the
 * abstract members.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Xml.Linq;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.AddinSelectUI;
using VELLENO.Dashboard.Structs.Chart;
using static VELLENO.Dashboard.Structs.Chart.StyleSettings;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.DataFilter;
using VELLENO.Dashboard.Structs.Editions;
using VELLENO.Dashboard.Structs.Export;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;
using Telerik.Windows.Controls;

namespace VELLENO.Dashboard.Contracts.Presentable {
	/// <summary>
	/// Base of every add-in: the translations, the settings with their change state, the query
	/// (db), the panels the add-in draws into and the connections handed in by SetBasics.
	/// PresentableFull supplies the settings UI, validation and drawing.
	/// </summary>
	public abstract class PresentableBasic : IPresentable {
		protected TranslationSupport ts;
		protected PresentableSection sec;
		/// <summary>
		/// Starts empty, not null; the Settings setter swaps in the caller's dictionary without
		/// copying, so later changes on either side are seen by both.
		/// </summary>
		protected Dictionary<string, XElement> settings = new Dictionary<string, XElement>();
		/// <summary>
		/// Starts as None; here only the SettingsChanged property changes it.
		/// </summary>
		protected SettingsChanged settingsChanged = SettingsChanged.None;
		public BasicDB db;
		/// <summary>
		/// Each panel is created once per instance and the Deliver methods hand out these same
		/// objects, so whatever the add-in later draws into them shows wherever the host placed
		/// them.
		/// </summary>
		public DockPanel drawingPanel = new DockPanel();
		public DockPanel miniDrawingPanel = new DockPanel();
		public DockPanel settingsPanel = new DockPanel();

		public Edition Edition { get; private set; }
		public ConnectionInfo AddinConnectionInfo { get; protected set; }
		public ConnectionInfo GlobalConnectionInfo { get; protected set; }
		public bool IsProtected { get; set; }
		public RadPane AddInDockingContainer { get; set; }
		public UserControl RadGridView { get; set; }
		/// <summary>
		/// False unless a subclass overrides it; the same holds for scrolling below.
		/// </summary>
		public virtual bool ParticipatesInZooming { get { return false; } }
		public virtual bool ParticipatesInScrolling { get { return false; } }

		/// <summary>
		/// The empty delegate lets the events be raised without a null check even when nobody has
		/// subscribed.
		/// </summary>
		public event EventHandler FilterChanged = delegate { };
		public event EventHandler TitleFontChanged = delegate { };

		public PresentableBasic(TranslationSupport translationSupport) {
			ts = translationSupport;
			// ts is dereferenced here, so a null translation source throws at construction.
			sec = new PresentableSection(ts.culture);
			db = new BasicDB(ts, sec);
		}

		public Dictionary<string, XElement> Settings {
			get { return settings; }
			// Null is stored as is; readers of Settings then get null.
			set { settings = value; }
		}

		public SettingsChanged SettingsChanged {
			get { return settingsChanged; }
			set { settingsChanged = value; }
		}

		/// <summary>
		/// Stores the edition and both connections; the query gets the add-in's connection and the
		/// values for :obj_id and :proc_id.
		/// </summary>
		public void SetBasics(Edition edition, ConnectionInfo globalConnectionInfo, ConnectionInfo addinConnectionInfo, VellenoWareSelectParameters vellenoWareSelectParameters) {
			Edition = edition;
			GlobalConnectionInfo = globalConnectionInfo;
			AddinConnectionInfo = addinConnectionInfo;
			// The query gets the add-in's own connection; the global one is only stored.
			db.SetConnectionInfo(addinConnectionInfo);
			db.SetVellenoWareParameters(vellenoWareSelectParameters);
		}

		public DockPanel DeliverDrawing() { return drawingPanel; }
		public DockPanel DeliverMiniDrawing() { return miniDrawingPanel; }
		public DockPanel DeliverSettingsPanel() { return settingsPanel; }

		/// <summary>
		/// Empty hook for subclasses to override.
		/// </summary>
		public virtual void OnActivated() { }

		/// <summary>
		/// Unsaved edits in the settings UI are dropped by filling it again from the stored settings.
		/// </summary>
		public virtual void UndoChanges() { RefillSettingsUI(); }

		public abstract ChartProperties ChartProperties { get; set; }
		public abstract FilterProperties FilterProperties { get; set; }
		public abstract Dictionary<string, XElement> DeliverDefaultSettings();
		public abstract SettingsValidationResult ValidateSettings();
		public abstract SettingsValidationResult ValidateSettings(Dictionary<string, XElement> settingsDict);
		public abstract SettingsValidationResult ValidateAndSaveSettings(Dictionary<string, XElement> settingsDict, bool saveNoMatterIfValid);
		public abstract SettingsValidationResult ValidateAndSaveSettingsFromUI();
		public abstract void RefillSettingsUI();
		public abstract void RequeryView(bool withDataBinding);
		public abstract void RedrawView();
		public abstract void SetGlobalConnection(ConnectionInfo connect, bool withDataBinding);
		public abstract void SetTelerikTheme(TelerikTheme theme);
		public abstract void ApplicationClosing();
		public abstract void ExportAddIn(ExportFormat format);
		public abstract void ExportAddInData(ExportFormatData format);
		public abstract void SetPaneTitleInUI(string paneTitle);
		public abstract void SetExistingAddins(List<AddinRepresentation> addins);
		public abstract void AddDataFilter(FilterProperties filter);
		public abstract void RemoveDataFilter(FilterProperties filter);
		public abstract void ResetZooming(ZoomReset reset);
		public abstract void CheckVersion(Dictionary<string, XElement> settingsDict);
	}
}
