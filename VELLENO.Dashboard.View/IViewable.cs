/*
 * Declares the contract between the board and one add-in: its identity and layout state, its
 * pane's panel and title, and its connection and filter settings. It also covers the calls the
 * board makes to save, validate, redraw, requery, export, zoom and theme the add-in. Through the
 * events, the add-in reports visibility, title and filter changes back to the board.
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
using VELLENO.Dashboard.Structs.Export;

namespace VELLENO.Dashboard.Contracts.Viewable
{
    /// <summary>
    /// An add-in as the board sees it: its pane, its settings and their XML, its data and filter.
    /// </summary>
    public interface IViewable
    {
        ViewType ViewType { get; }
        bool IsProtected { get; }
        ConnectionInfo AddinConnectionInfo { get; set; }
        ConnectionInfo AddinGlobalConnectionInfo { get; set; }
        int Position { get; set; }
        Guid Guid { get; }
        bool ShowPaneTitleBars { get; set; }
        bool ShowRefreshAdorner { get; set; }
        /// <summary>
        /// PaneContextMenu reads this and ShowPaneTitleBars once, while building the menu, to set
        /// the check marks of its visibility and title bar items.
        /// </summary>
        bool Sichtbar { get; set; }
        string PaneTitle { get; set; }
        bool TimerRefresh { get; set; }
        /// <summary>
        /// PaneContextMenu attaches its menu to this panel and builds no menu when the panel is
        /// null.
        /// </summary>
        DockPanel AddInPanel { get; set; }
        SettingsChanged SettingsChanged { get; set; }
        FilterProperties FilterProperties { get; set; }

        event EventHandler SetToVisible;
        event EventHandler PaneTitleChanged;
        event EventHandler FilterParticipantsChanged;
        event EventHandler FilterConditionsChanged;

        void UpdateViewableProperties();
        XElement WriteToXML();
        void RedrawView();
        void RequeryView(bool withDataBinding);
        DockPanel ShowSettings();
        SettingsValidationResult ValidateSettings();
        void ExportAddIn(ExportFormat format);
        void ExportAddInData(ExportFormatData format);
        void SetPaneTitleInUI(string paneTitle);
        void SetExistingAddins(List<AddinRepresentation> addins);
        void AddDataFilter(FilterProperties filter);
        void RemoveDataFilter(FilterProperties filter);
        void SetTelerikTheme(TelerikTheme theme);
        void ApplicationClosing();
        SettingsValidationResult ValidateAndSaveSettingsFromUI();
        void RefillSettingsUI();
        void SetGlobalConnection(ConnectionInfo connect, bool withDataBinding);
        SettingsValidationResult SaveSettings();
        void PrepareForSaveAs();
        void ResetZooming(ZoomReset reset);
        void OnActivated();
    }
}
