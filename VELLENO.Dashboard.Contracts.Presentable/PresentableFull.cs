/*
 * Abstract base for dashboard add-ins that connects an add-in's settings UI, settings validation,
 * data fetching and drawing area. The constructor builds the common settings fields and the
 * SettingsUI and subscribes to its change events; those handlers raise settingsChanged by rank,
 * where Data outranks OnlyVisual and OnlyVisual outranks None. UI edits pass through
 * ValidateAndSaveSettingsFromUI into ValidateAndSaveSettings, which runs the field checks,
 * SaveSettings, the axis checks and BuildValidationInfo, and creates the panes on its first call.
 * RequeryView and the redraw methods fetch or draw only while AreSettingsValid is Valid.
 * SetBorderContent then shows either the add-in's own visual or the shared error TextBox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;
using VELLENO.Dashboard.Contracts.Presentable.AddinException;
using VELLENO.Dashboard.Contracts.Presentable.Helpers;
using VELLENO.Dashboard.Controls.FontPicker;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.AddinSelectUI;
using VELLENO.Dashboard.Structs.Chart;
using static VELLENO.Dashboard.Structs.Chart.StyleSettings;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.DataFilter;
using VELLENO.Dashboard.Structs.Design;
using VELLENO.Dashboard.Structs.Export;
using VELLENO.Dashboard.Structs.Settings;
using VELLENO.SelvoTix.MLS;
using Telerik.Windows.Controls;

namespace VELLENO.Dashboard.Contracts.Presentable {
	public abstract class PresentableFull: PresentableBasic {
		/// <summary>
		/// Holds the last child of drawingClient that was not a TextBox, so SetBorderContent can
		/// restore it after the error box has been shown in its place.
		/// </summary>
		private UIElement AddInVisual;
		/// <summary>
		/// Set by the first ValidateAndSaveSettings call, so panes and controls are built once from
		/// that call's dictionary; later calls only validate and save.
		/// </summary>
		private bool settingsUICreated;
		private Thread backgroundThreadDB;
		protected SettingsUI settingsUI;
		private ChartProperties chartProperties;
		private FilterProperties filterProperties;

		protected abstract void AddInDataBinding();
		protected abstract void AddInRedraw();
		public abstract void SetTheme(TelerikTheme theme);
		public abstract void OnApplicationClosing();

		/// <summary>
		/// Gates RequeryView, RedrawView, RedrawViewMitRequery and SetBorderContent. SaveSettings,
		/// both ValidateSettings paths, BuildValidationInfo and the error builders all write it.
		/// </summary>
		protected SettingsValidationResult.SettingsAre AreSettingsValid { get; set; }
		/// <summary>
		/// Reset to Valid at the start of each ValidateChartProperties; any axis violation sets it
		/// to NotValid.
		/// </summary>
		protected SettingsValidationResult.SettingsAre AreChartPropertiesValid { get; set; }
		/// <summary>
		/// The value is stored first, even when it is null, and the UI is refreshed only when
		/// UpdateUiOnSetter is true. The axis snapshot is reloaded before the axis UIs update, so
		/// they read the reloaded values. RefillSettingsUI assigns this property to itself to run
		/// the refresh again.
		/// </summary>
		public override ChartProperties ChartProperties {
			get { return chartProperties; }
			set {
				chartProperties = value;
				if (value != null && value.UpdateUiOnSetter) {
					if (value.ShowSeries && settingsUI.seriesPropertiesUIContainer != null) { settingsUI.seriesPropertiesUIContainer.UpdateSeriesPropertiesUI(ChartProperties); }
					if (chartProperties.Axis != null) { chartProperties.Axis.ReloadSnapshot(); }
					if (value.ShowAxisX && settingsUI.axisXPropertiesUIContainer != null) { settingsUI.axisXPropertiesUIContainer.UpdateAxisPropertiesUI(chartProperties); }
					if (value.ShowAxisY && settingsUI.axisYPropertiesUIContainer != null) { settingsUI.axisYPropertiesUIContainer.UpdateAxisPropertiesUI(chartProperties); }
					settingsUI.FillUIFromChartProperties();
				}
			}
		}
		/// <summary>
		/// A null value is ignored and the previous filter stays in place; otherwise the
		/// existing-add-in data is updated before the UI is filled from it.
		/// </summary>
		public override FilterProperties FilterProperties {
			get { return filterProperties; }
			set {
				if (value != null) {
					filterProperties = value;
					FilterProperties.UpdateExistingAddins();
					settingsUI.FillUIFromFilterProperties();
				}
			}
		}
		public SettingCategories settingCategories { get; set; }
		public FontProperties TitleFontProperties { get; set; }

		/// <summary>
		/// Starts with the common fields added in the constructor. It drives
		/// DeliverDefaultSettings, CheckSettingsFields and the Typ fallback in
		/// BuildValidationViolationHeader.
		/// </summary>
		public List<SettingsField> settingsFields = new List<SettingsField>();
		/// <summary>
		/// One TextBox is reused for every validation and error message, and SetBorderContent shows
		/// it in place of the add-in visual while settings are not valid.
		/// </summary>
		private TextBox notValidInfo = new TextBox();
		/// <summary>
		/// Exception text kept by BuildErrorInfo. BuildValidationInfo appends it after the rule
		/// violations, so it stays visible until BuildErrorInfo or BuildErrorInfoFromString clears
		/// it.
		/// </summary>
		protected List<string> ErrorInformation = new List<string>();
		/// <summary>
		/// While true, UseGlobalConnectChangedHandler still toggles visibility but does not mark
		/// the settings as changed.
		/// </summary>
		public bool amLoading = true;
		protected TextBlock loadingText = new TextBlock();
		protected TextBlock miniloadingText = new TextBlock();
		/// <summary>
		/// Every lookup into a settings dictionary in this class goes through this map from enum
		/// keys to setting names.
		/// </summary>
		private Dictionary<PresentableSettings, string> settingNames = SettingNames.GetPresentableSettingNames();

		/// <summary>
		/// Both validity flags start as Valid, so the first RequeryView does not revalidate from
		/// the UI. The handlers are subscribed once here, for the lifetime of the object.
		/// </summary>
		public PresentableFull(TranslationSupport translationSupport) : base(translationSupport) {
			AreSettingsValid = SettingsValidationResult.SettingsAre.Valid;
			AreChartPropertiesValid = SettingsValidationResult.SettingsAre.Valid;
			loadingText.Text = "loading...";
			loadingText.VerticalAlignment = VerticalAlignment.Center;
			loadingText.TextAlignment = TextAlignment.Center;
			miniloadingText.Text = "loading...";

			CommonSettingsFields commonFields = new CommonSettingsFields(ts, sec);
			// The common fields come first in settingsFields; fields that subclass constructors
			// add are placed after them.
			settingsFields.AddRange(commonFields.Fields);

			settingCategories = new SettingCategories();

			settingsUI = new SettingsUI(this, ts, sec);
			settingsUI.TextChanged += TextChangedHandler;
			settingsUI.SQLChanged += SQLChangedHandler;
			settingsUI.FilterAddinsChanged += FilterAddinsChangedHandler;
			settingsUI.CheckBoxChanged += UseGlobalConnectChangedHandler;
			settingsUI.settingsChanged += setSettingsChanged;
		}

		/// <summary>
		/// Builds one XElement per field, named by FieldName and holding DefaultValue, and skips
		/// fields whose pane is "SeriesUIExtraTab". A repeated FieldName makes Dictionary.Add throw
		/// ArgumentException.
		/// </summary>
		public override Dictionary<string, XElement> DeliverDefaultSettings() {
			Dictionary<string, XElement> defaultSettings = new Dictionary<string, XElement>();
			foreach (SettingsField field in settingsFields) {
				if (field.PaneName != "SeriesUIExtraTab") { defaultSettings.Add(field.FieldName, new XElement(field.FieldName, field.DefaultValue)); }
			}
			return defaultSettings;
		}

		/// <summary>
		/// Take connect.ApplyGlobalConnectionChangeForParticipatingAddins as false while the add-in
		/// uses the global connection: the add-in adopts the old global info as its own and clears
		/// UseGlobalConnection, so it keeps its current connection and no requery runs. If that
		/// flag is true and the add-in still uses the global connection, db gets the new global
		/// info and RequeryView runs.
		/// </summary>
		public override void SetGlobalConnection(ConnectionInfo connect, bool withDataBinding) {
			ConnectionInfo newGlobalConnection = new ConnectionInfo(connect, true, false, Edition, ts) { ConnectionUi = AddinConnectionInfo.ConnectionUi };

			if (!connect.ApplyGlobalConnectionChangeForParticipatingAddins && AddinConnectionInfo.UseGlobalConnection) {
				GlobalConnectionInfo.ConnectionUi = AddinConnectionInfo.ConnectionUi;
				AddinConnectionInfo = GlobalConnectionInfo;
				AddinConnectionInfo.UseGlobalConnection = false;
				AddinConnectionInfo.FillUiFromConnectionInfo();
			}

			// This assignment must come after the step above; otherwise the add-in would copy the
			// new global connection rather than the old one.
			GlobalConnectionInfo = newGlobalConnection;
			db.SetConnectionInfo(AddinConnectionInfo.UseGlobalConnection ? GlobalConnectionInfo : AddinConnectionInfo);

			if (connect.ApplyGlobalConnectionChangeForParticipatingAddins && AddinConnectionInfo.UseGlobalConnection) { RequeryView(withDataBinding); }
		}

		/// <summary>
		/// A text change never downgrades a pending SQL change, because Data outranks
		/// OnlyVisual.
		/// </summary>
		private void TextChangedHandler() { if (settingsChanged == SettingsChanged.None) { settingsChanged = SettingsChanged.OnlyVisual; } }
		/// <summary>
		/// An SQL change always sets Data, whatever change is already pending.
		/// </summary>
		private void SQLChangedHandler() { settingsChanged = SettingsChanged.Data; }
		private void FilterAddinsChangedHandler(DataFilterChangedEventArgs e) { 
		}
		/// <summary>
		/// Collects all descendants of every pane and toggles controls by their names. Checking
		/// "UseGlobalConnection" hides the add-in's own connection inputs, and unchecking it shows
		/// them again. The "Refresh" box shows the Sekunden inputs only when it is checked and the
		/// edition is not Express; on Express they are always hidden.
		/// </summary>
		private void UseGlobalConnectChangedHandler(CheckBox sender)
		{
			List<UIElement> allUIelements = new List<UIElement>();
			foreach (Panel panel in settingsUI.Panes) { WPFRoutines.RetrieveAllChildrenOfPanel(panel, allUIelements); }

			// This needs a two-state check box, because reading Value while IsChecked is null
			// throws InvalidOperationException.
			bool isChecked = sender.IsChecked.Value;

			if (sender.Name == "UseGlobalConnection")
			{
				foreach (UIElement child in allUIelements)
				{
					if (child is TextBox && (child as TextBox).Name == "Connect")
					{
						child.Visibility = (isChecked) ? Visibility.Collapsed : Visibility.Visible; 
					}

					if (child is Button && (child as Button).Name == "ConnectButton")
					{
						child.Visibility = (isChecked) ? Visibility.Collapsed : Visibility.Visible;
					}

					if (child is Button && (child as Button).Name == "ConnectFileDialogButton") {
						child.Visibility = (isChecked) ? Visibility.Collapsed : Visibility.Visible;
					}

					if (child is StackPanel && (child as StackPanel).Name == "Connect")
					{
						child.Visibility = (isChecked) ? Visibility.Collapsed : Visibility.Visible;
					}

					if (child is ComboBox && (child as ComboBox).Name == "Provider")
					{
						child.Visibility = (isChecked) ? Visibility.Collapsed : Visibility.Visible;
					}

					if (child is Label && ((child as Label).Name == "lblProvider" || (child as Label).Name == "lblConnect"))
					{
						child.Visibility = (isChecked) ? Visibility.Collapsed : Visibility.Visible;
					}
				}				
			}
			if (sender.Name == "Refresh")
			{
				foreach (UIElement child in allUIelements)
				{
					if (Edition == Structs.Editions.Edition.Express)
					{
						if (child is TextBox && (child as TextBox).Name == "Sekunden") { child.Visibility = Visibility.Collapsed; }
						if (child is Label	 && (child as Label).Name == "lblSekunden") { child.Visibility = Visibility.Collapsed; }
					}
					else {
						if (child is TextBox && (child as TextBox).Name == "Sekunden") { child.Visibility = (isChecked) ? Visibility.Visible : Visibility.Collapsed; }
						if (child is Label	 && (child as Label).Name == "lblSekunden") { child.Visibility = (isChecked) ? Visibility.Visible : Visibility.Collapsed; }
					}					
				}
			}

			// Connection and refresh changes need a requery, so this marks Data rather than
			// OnlyVisual.
			if (!amLoading) { settingsChanged = SettingsChanged.Data; }
		}

		/// <summary>
		/// Same ranking as the handlers above: Data always wins, OnlyVisual only replaces
		/// None, and other values are ignored.
		/// </summary>
		protected void setSettingsChanged(SettingsChanged changed) {
			if (changed == SettingsChanged.Data) { settingsChanged = changed; } else if (changed == SettingsChanged.OnlyVisual) { settingsChanged = (settingsChanged == SettingsChanged.None) ? changed : settingsChanged; }
		}

		/// <summary>
		/// When the result is valid, or saving is forced, settings is replaced wholesale and the
		/// SQL string and the active connection are passed to db; the SQL key must be present in
		/// the dictionary. Otherwise the previous settings stay, and only HasTotalRow and
		/// ReloadOnDemand are copied over, each only when both dictionaries hold it.
		/// AreSettingsValid follows svr even after a forced save.
		/// </summary>
		protected virtual void SaveSettings(SettingsValidationResult svr, bool saveNoMatterIfValid) {
			if (svr.IsValid == SettingsValidationResult.SettingsAre.Valid || saveNoMatterIfValid) {
				settings = svr.ValResultDict;

				db.SQLString = settings[settingNames[PresentableSettings.SQL]].Value;
				db.SetConnectionInfo(AddinConnectionInfo.UseGlobalConnection ? GlobalConnectionInfo : AddinConnectionInfo);
			} else {
				if (settings.Keys.Contains(settingNames[PresentableSettings.HasTotalRow]) && svr.ValResultDict.Keys.Contains(settingNames[PresentableSettings.HasTotalRow])) { settings[settingNames[PresentableSettings.HasTotalRow]] = svr.ValResultDict[settingNames[PresentableSettings.HasTotalRow]]; }

				if (settings.Keys.Contains(settingNames[PresentableSettings.ReloadOnDemand]) && svr.ValResultDict.Keys.Contains(settingNames[PresentableSettings.ReloadOnDemand])) { settings[settingNames[PresentableSettings.ReloadOnDemand]] = svr.ValResultDict[settingNames[PresentableSettings.ReloadOnDemand]]; }
			}
			AreSettingsValid = svr.IsValid;
		}

		/// <summary>
		/// Copies the UI into the chart properties first, so the axis checks see the current UI
		/// values. Nothing is saved.
		/// </summary>
		public override SettingsValidationResult ValidateSettings() {
			settingsUI.FillChartPropertiesFromUI();
			Dictionary<string, XElement> settingsDict = settingsUI.CreateSettingsDictFromUI();

			return ValidateSettings(settingsDict);
		}

		/// <summary>
		/// SaveSettings runs before ValidateChartProperties, so a dictionary whose fields pass is
		/// saved even when axis checks then mark svr NotValid. BuildValidationInfo then sets
		/// AreSettingsValid to NotValid.
		/// </summary>
		public override SettingsValidationResult ValidateAndSaveSettings(Dictionary<string, XElement> settingsDict, bool saveNoMatterIfValid) {
			SettingsValidationResult svr = new SettingsValidationResult(SettingsValidationResult.SettingsAre.Valid, settingsDict);
			ValidationRoutines.CheckSettingsFields(svr, settingsFields, ts, sec);

			SaveSettings(svr, saveNoMatterIfValid);
			ValidateChartProperties(svr);
			BuildValidationInfo(svr);

			if (!settingsUICreated) {
				settingsUI.CreatePanes();
				settingsUI.CreateSettingsControls(svr.ValResultDict);
				settingsUICreated = true;
			}

			return svr;
		}
		/// <summary>
		/// Validates without saving, but still updates AreSettingsValid. A NotValid result makes
		/// the next RequeryView revalidate from the UI.
		/// </summary>
		public override SettingsValidationResult ValidateSettings(Dictionary<string, XElement> settingsDict) {
			SettingsValidationResult svr = new SettingsValidationResult(SettingsValidationResult.SettingsAre.Valid, settingsDict);
			ValidationRoutines.CheckSettingsFields(svr, settingsFields, ts, sec);
			ValidateChartProperties(svr);
			BuildValidationInfo(svr);
			AreSettingsValid = svr.IsValid;

			return svr;
		}

		/// <summary>
		/// Commits the pending connection edits, then adds entries from the current Settings to the
		/// UI dictionary before the non-forced save.
		/// </summary>
		public override SettingsValidationResult ValidateAndSaveSettingsFromUI()
		{
			settingsUI.FillChartPropertiesFromUI();
			AddinConnectionInfo.SaveChanges();
			Dictionary<string, XElement> settingsDict = settingsUI.CreateSettingsDictFromUI();
			ValidationRoutines.AddInvisibleSettingsToTempdict(Settings, settingsDict);
			return ValidateAndSaveSettings(settingsDict, false);
		}

		/// <summary>
		/// Checks only axes that are not auto-scaled, and only when ChartProperties exists and
		/// ShowAnyChartPropertiesUI is set. For example, an X axis with AutoScale false, MinValue
		/// 10, MaxValue 10 and Step 0 adds both MinBiggerMaxX and StepBelow0X and marks the result
		/// NotValid.
		/// </summary>
		SettingsValidationResult ValidateChartProperties(SettingsValidationResult svr) {
			AreChartPropertiesValid = SettingsValidationResult.SettingsAre.Valid;
			if (ChartProperties != null && ChartProperties.ShowAnyChartPropertiesUI) {
				foreach (AxisXSettings axisxsettings in settingsUI.presFull.chartProperties.Axis.SettingsAxisX) {
					if (!axisxsettings.BothSettings.AutoScale) {
						var max = axisxsettings.BothSettings.MaxValue;
						var min = axisxsettings.BothSettings.MinValue;

						if (min >= max) { AddToValidationResult(svr, ts.Get(sec.SectionName, sec.Keys.Validation.MinBiggerMaxX)); }
						if (axisxsettings.BothSettings.Step <= 0) { AddToValidationResult(svr, ts.Get(sec.SectionName, sec.Keys.Validation.StepBelow0X)); }
						if (axisxsettings.LabelStep < 0) { AddToValidationResult(svr, ts.Get(sec.SectionName, sec.Keys.Validation.LabelStepBelow0)); }
						if (axisxsettings.StepLabelLevelCount < 0) { AddToValidationResult(svr, ts.Get(sec.SectionName, sec.Keys.Validation.StepLabelLevelCountBelow0)); }
					}
				}

				foreach (AxisBothSettings axisysettings in settingsUI.presFull.chartProperties.Axis.SettingsAxisY) {
					if (!axisysettings.AutoScale) {
						var max = axisysettings.MaxValue;
						var min = axisysettings.MinValue;
						if (min >= max) { AddToValidationResult(svr, ts.Get(sec.SectionName, sec.Keys.Validation.MinBiggerMaxY)); }
						if (axisysettings.Step <= 0) { AddToValidationResult(svr, ts.Get(sec.SectionName, sec.Keys.Validation.StepBelow0Y)); }
					}
				}
			}

			return svr;
		}

		/// <summary>
		/// Messages accumulate without an early return, and each one sets both svr and
		/// AreChartPropertiesValid to NotValid.
		/// </summary>
		private void AddToValidationResult(SettingsValidationResult svr, string errorMessage) {
			svr.ValidationViolation.Add(errorMessage);
			svr.IsValid = SettingsValidationResult.SettingsAre.NotValid;
			AreChartPropertiesValid = SettingsValidationResult.SettingsAre.NotValid;
		}

		/// <summary>
		/// Text is built only for a NotValid result. svr.ViolationHeader itself serves as the
		/// message list, so the violations and ErrorInformation are appended into that list.
		/// </summary>
		protected virtual void BuildValidationInfo(SettingsValidationResult svr) {
			if (svr.IsValid == SettingsValidationResult.SettingsAre.NotValid) {
				BuildValidationViolationHeader(svr);
				List<String> errorStrings = svr.ViolationHeader;
				errorStrings.AddRange(svr.ValidationViolation);
				errorStrings.AddRange(ErrorInformation);
				notValidInfo.TextWrapping = TextWrapping.Wrap;
				notValidInfo.Text = MakeErrorString(errorStrings);
			}
			AreSettingsValid = svr.IsValid;
		}

		/// <summary>
		/// Each entry is followed by CRLF, the last one included. An empty list gives an empty
		/// string.
		/// </summary>
		private string MakeErrorString(List<String> l) {
			string errString = String.Empty;
			foreach (var str in l) {
				errString += str + "\r\n";
			}
			return errString;
		}

		/// <summary>
		/// Typ comes from the dictionary, or else from the first allowed value of the Typ field;
		/// First throws InvalidOperationException if no field has that name. With two violations
		/// the count line reads "hat 2 Verstöße gegen Gültigkeitsregeln:". The trailing empty entry
		/// separates the header from the messages.
		/// </summary>
		protected void BuildValidationViolationHeader(SettingsValidationResult svr) {
			if (svr.ValResultDict.Keys.Contains(settingNames[PresentableSettings.Typ])) {
				svr.ViolationHeader.Add("Typ:     " + svr.ValResultDict[settingNames[PresentableSettings.Typ]]);
			} else {
				SettingsField tempSetting = this.settingsFields.First(f => f.FieldName == settingNames[PresentableSettings.Typ]);
				if (tempSetting.AllowedStringValues != null && tempSetting.AllowedStringValues.Count > 0) {
					string allowedString = this.settingsFields.Where(f => f.FieldName == settingNames[PresentableSettings.Typ]).First().AllowedStringValues[0];
					svr.ViolationHeader.Add("Typ:     " + allowedString);
				}
			}
			if (svr.ValResultDict.Keys.Contains(settingNames[PresentableSettings.Titel])) {
				svr.ViolationHeader.Add("Titel:   " + svr.ValResultDict[settingNames[PresentableSettings.Titel]]);
			}
			if (svr.ValidationViolation.Count > 0) {
				svr.ViolationHeader.Add("hat " + svr.ValidationViolation.Count + " Verstöße gegen Gültigkeitsregeln:");
			}
			svr.ViolationHeader.Add("");
		}

		/// <summary>
		/// An AddinException shows only its own message; ErrorInformation was cleared just before,
		/// so nothing else is appended. Any other exception walks the InnerException chain,
		/// collecting each message, target site and stack trace. It stores them in ErrorInformation
		/// and shows them through BuildValidationInfo.
		/// </summary>
		public void BuildErrorInfo(Exception e) {
			AreSettingsValid = SettingsValidationResult.SettingsAre.NotValid;
			this.ErrorInformation.Clear();
			if (e is AddinException.AddinException) {
				List<String> errorStrings = new List<string>();
				errorStrings.Add((e as AddinException.AddinException).AddinExceptionMessage);
				errorStrings.AddRange(ErrorInformation);
				notValidInfo.TextWrapping = TextWrapping.Wrap;
				notValidInfo.Text = MakeErrorString(errorStrings);
				return;
			}

			string eString = "";
			Exception inner = e;
			while (inner != null)
			{
				eString += $"\n\n{inner.Message}\n{inner.TargetSite}\n{inner.StackTrace}";
				inner = inner.InnerException;
			}

			List<String> list = new List<string>(new[]{
				"Fehler im Addin:",
				eString, 
				"Methode: " + e.TargetSite,
			});
			ErrorInformation.AddRange(list);
			// A NotValid result routes the exception text through the same header and layout that
			// validation failures use.
			BuildValidationInfo(new SettingsValidationResult(SettingsValidationResult.SettingsAre.NotValid));
		}

		/// <summary>
		/// Shows only the given message. Clearing ErrorInformation drops any earlier exception
		/// text, both now and for later validation failures.
		/// </summary>
		protected void BuildErrorInfoFromString(String message) {
			AreSettingsValid = SettingsValidationResult.SettingsAre.NotValid;
			this.ErrorInformation.Clear();
			List<String> errorStrings = new List<string>();
			errorStrings.Add(message);
			errorStrings.AddRange(ErrorInformation);
			notValidInfo.TextWrapping = TextWrapping.Wrap;
			notValidInfo.Text = MakeErrorString(errorStrings);
		}

		/// <summary>
		/// A NotValid state first triggers revalidation from the UI, and the second check reads the
		/// updated flag. If FetchData throws DataException, the error sets AreSettingsValid to
		/// NotValid. RedrawViewMitRequery is still called, skips drawing and shows the error box.
		/// </summary>
		public override void RequeryView(bool withDataBinding) {
			if (AreSettingsValid == SettingsValidationResult.SettingsAre.NotValid) {
				ValidateAndSaveSettingsFromUI();
			}
			if (AreSettingsValid == SettingsValidationResult.SettingsAre.Valid) {
				try {
					db.FetchData();
				} catch (System.Data.DataException e) {
					BuildErrorInfoFromString("Fehler bei der Datenverbindung:      " + e.InnerException.Message);
				}
				RedrawViewMitRequery(withDataBinding);
			}
			SetBorderContent();
		}

		/// <summary>
		/// Runs FetchData on the calling thread and posts the error and the redraw to the
		/// dispatcher in DispatcherInfo. Both are posted at Normal priority, so the error runs
		/// first and the redraw then sees NotValid. An argument of any other type does nothing.
		/// </summary>
		protected void RequeryDBThreaded(Object argument) {
			if (argument is DispatcherInfo) {
				Dispatcher callerdispatcher = (argument as DispatcherInfo).CurrentDispatcher;
				try {
					db.FetchData();
				} catch (System.Data.DataException e) {
					callerdispatcher.BeginInvoke(DispatcherPriority.Normal, new Action<String>(BuildErrorInfoFromString), "Fehler bei der Datenverbindung:      " + e.InnerException.Message);
				}
				callerdispatcher.BeginInvoke(DispatcherPriority.Normal, new Action<bool>(RedrawViewMitRequery), (argument as DispatcherInfo).WithDataBinding);
			}
		}

		/// <summary>
		/// Filtering, title, column headers and the optional data binding run only while settings
		/// are valid. A NullReferenceException from a missing style is caught, which leaves the
		/// background unchanged.
		/// </summary>
		public void RedrawViewMitRequery(bool withDataBinding) {
			if (AreSettingsValid == SettingsValidationResult.SettingsAre.Valid) {
				db.StartFiltering();
				ShowHideTitle();
				settingsUI.RefreshDataColumnHeaders();
				if (withDataBinding) {
					AddInDataBinding();
				}
				try {
					SetThemeOnView(ChartProperties.TelerikStyle.Theme);
				} catch (NullReferenceException ne) { }
			}
			SetBorderContent();
		}

		/// <summary>
		/// When db has no filtered data yet, this falls back to a full requery with data binding;
		/// otherwise it redraws from the data already fetched.
		/// </summary>
		public override void RedrawView() {
			if (AreSettingsValid == SettingsValidationResult.SettingsAre.Valid) {
				if (db.viewDataFiltered == null) {
					RequeryView(true);
				} else {
					ShowHideTitle();
					AddInRedraw();
				}
				try {
					SetThemeOnView(ChartProperties.TelerikStyle.Theme);
				} catch (NullReferenceException ne) { }
			}
			SetBorderContent();
		}

		public void SetThemeOnView(TelerikTheme theme) {
			var grad = BackgroundColorsForThemes.GetColor(theme);
			var back = new SolidColorBrush(grad);
			drawingPanel.Background = back;
		}

		/// <summary>
		/// Any non-TextBox child is captured first as the add-in visual, so notValidInfo is never
		/// taken for it. For example, a chart the add-in placed is remembered, swapped for
		/// notValidInfo while invalid, and put back once settings are valid again.
		/// </summary>
		private void SetBorderContent() {
			if (settingsUI.drawingClient.Child != null && !(settingsUI.drawingClient.Child is TextBox) && AddInVisual != settingsUI.drawingClient.Child) {
				AddInVisual = settingsUI.drawingClient.Child;
			}
			if (AreSettingsValid == SettingsValidationResult.SettingsAre.Valid) {
				if (settingsUI.drawingClient.Child != AddInVisual) {
					settingsUI.drawingClient.Child = AddInVisual;
				}
			} else {
				if (settingsUI.drawingClient.Child != notValidInfo) {
					settingsUI.drawingClient.Child = notValidInfo;
				}
			}
		}

		/// <summary>
		/// Acts only when the title, size and alignment keys all exist, and a null, empty or "0"
		/// title collapses the title. Alignment 0, 1 and 2 give Left, Center and Right; any other
		/// or unparsable value gives Left. A size that is unparsable or not positive falls back to
		/// 12, so "0" gives 12.
		/// </summary>
		private void ShowHideTitle() {
			if (settings.Keys.Contains(settingNames[PresentableSettings.Titel]) && settings.Keys.Contains(settingNames[PresentableSettings.TitelGroesse]) && settings.Keys.Contains(settingNames[PresentableSettings.TitelHorizontaleAusrichtung])) {
				if (settings[settingNames[PresentableSettings.Titel]].Value == null || settings[settingNames[PresentableSettings.Titel]].Value == "" || settings[settingNames[PresentableSettings.Titel]].Value == "0") {
					settingsUI.drawingTitel.Visibility = Visibility.Collapsed;
				} else {
					int alignmentIndex;
					HorizontalAlignment alignment = HorizontalAlignment.Left;
					if (Int32.TryParse(settings[settingNames[PresentableSettings.TitelHorizontaleAusrichtung]].Value, out alignmentIndex)) {
						switch (alignmentIndex) {
							case 0: alignment = HorizontalAlignment.Left;
								break;
							case 1: alignment = HorizontalAlignment.Center;
								break;
							case 2: alignment = HorizontalAlignment.Right;
								break;
							default: alignment = HorizontalAlignment.Left;
								break;
						}
					}
					double fontSize = 12;
					double tempFontSize;
					if (Double.TryParse(settings[settingNames[PresentableSettings.TitelGroesse]].Value, out tempFontSize) && tempFontSize > 0) {
						fontSize = tempFontSize;
					}
					int margin = 0;
					if (settings.Keys.Contains(settingNames[PresentableSettings.Margin]) && settings[settingNames[PresentableSettings.Margin]].Value != null) {
						// A failed TryParse writes 0 to margin, so text that cannot be parsed
						// gives a zero margin.
						Int32.TryParse(settings[settingNames[PresentableSettings.Margin]].Value, out margin);
					}
					var m = new Thickness() { Right = margin, Left = margin, Bottom = margin, Top = margin };

					settingsUI.drawingTitel.FontSize = fontSize;
					settingsUI.drawingTitel.HorizontalAlignment = alignment;
					settingsUI.drawingTitel.Content = settings[settingNames[PresentableSettings.Titel]].Value;
					settingsUI.drawingTitel.Visibility = Visibility.Visible;
					settingsUI.drawingTitel.Margin = m;
				}
			}
		}

		/// <summary>
		/// The self-assignments run the property setters again to push the current objects into the
		/// UI. The ChartProperties setter does this only if UpdateUiOnSetter is set, and the
		/// FilterProperties setter only if the value is not null.
		/// </summary>
		public override void RefillSettingsUI() {
			settingsUI.RefillSettingsUI(settings);
			ChartProperties = ChartProperties;
			FilterProperties = FilterProperties;
			AddinConnectionInfo.FillUiFromConnectionInfo();
		}

		/// <summary>
		/// The order is add-in redraw, the subclass's theme, the view background, and finally the
		/// settings UI refilled from the chart properties.
		/// </summary>
		public override void SetTelerikTheme(TelerikTheme theme) {
			AddInRedraw();
			SetTheme(theme);
			SetThemeOnView(theme);
			settingsUI.FillUIFromChartProperties();
		}

		public override void ApplicationClosing() {
			OnApplicationClosing();
		}

		public override void ExportAddIn(ExportFormat format) { }

		public override void ExportAddInData(ExportFormatData format) {
			db.ExportData(format);
		}

		public override void SetPaneTitleInUI(string paneTitle) {
			settingsUI.SetPaneTitleInUI(paneTitle);
		}
		/// <summary>
		/// With no FilterProperties the call is ignored, the UI included. Otherwise the new list is
		/// split into existing and participating add-ins before the filter and the UI are updated.
		/// </summary>
		public override void SetExistingAddins(List<AddinRepresentation> addins) {
			if (this.FilterProperties != null) {
				this.FilterProperties.ExistingAddins = addins;
				SubstractParticipatingFromExisting();
				FilterProperties.UpdateExistingAddins();
				settingsUI.SetExistingAddins(addins);
			}
		}
		/// <summary>
		/// Adding or removing a filter rebinds the data at once, without checking AreSettingsValid.
		/// </summary>
		public override void AddDataFilter(FilterProperties filter) { db.AddDataFilter(filter); AddInDataBinding(); }
		public override void RemoveDataFilter(FilterProperties filter) { db.RemoveDataFilter(filter); AddInDataBinding(); }

		/// <summary>
		/// Matches by Guid and moves each match from the existing list to the participating list,
		/// keeping the existing object. Participating entries with no match are dropped. For
		/// example, existing {A,B,C} and participating {B,D} give existing {A,C} and participating
		/// {B}.
		/// </summary>
		private void SubstractParticipatingFromExisting() {
			if (this.FilterProperties != null) {
				List<AddinRepresentation> newExisting = new List<AddinRepresentation>();
				List<AddinRepresentation> newParticipat = new List<AddinRepresentation>();
				foreach (AddinRepresentation addinRepr in this.FilterProperties.ExistingAddins) {
					newExisting.Add(addinRepr);
				}
				foreach (AddinRepresentation participatingAddin in this.FilterProperties.ParticipatingAddins) {
					// This loop reads ExistingAddins while removing from the newExisting copy, so
					// the list being enumerated never changes. The break means only the first
					// entry with a matching Guid moves.
					foreach (var existingAddin in this.FilterProperties.ExistingAddins) {
						if (existingAddin.Guid == participatingAddin.Guid) {
							newExisting.Remove(existingAddin);
							newParticipat.Add(existingAddin);
							break;
						}
					}
				}
				this.FilterProperties.ExistingAddins = newExisting;
				this.FilterProperties.ParticipatingAddins = newParticipat;
			}
		}

		public override void ResetZooming(ZoomReset reset) {}
		public override void CheckVersion(Dictionary<string, XElement> settingsDict) { }
	};
}
