/*
 * Declares the contract the host uses to configure, draw, export and persist each add-in. Settings
 * travel as a dictionary of named XML elements, which can be validated alone or validated and
 * saved. Drawings and the settings panel are handed over as DockPanels, and the docking pane and
 * grid element are exchanged through settable properties. Filters are added and removed through
 * methods, and the FilterChanged and TitleFontChanged events report changes back to subscribers.
 */
using System.Collections.Generic;
using System.Windows;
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
using VELLENO.SelvoTix.MLS;
using Telerik.Windows.Controls;
using MessageBoxButton = System.Windows.MessageBoxButton;

namespace VELLENO.Dashboard.Contracts.Presentable
{
    /// <summary>
    /// Interface for add-ins
    /// </summary>
    public interface IPresentable
    {
        /// <summary>
        /// The connection properties below are read-only in this contract, so SetBasics and
        /// SetGlobalConnection are the only members here that can supply connection data.
        /// </summary>
        void SetBasics(Edition edition, ConnectionInfo globalConnectionInfo, ConnectionInfo addinConnectionInfo, VellenoWareSelectParameters vellenoWareSelectParameters);

        Dictionary<string, XElement> Settings { get; set; }
        SettingsChanged SettingsChanged { get; set; }

        SettingsValidationResult ValidateSettings(Dictionary<string, XElement> settingsDict);

        /// <summary>
        /// The saveNoMatterIfValid flag lets a caller ask for storage no matter what the returned
        /// validation result says.
        /// </summary>
        SettingsValidationResult ValidateAndSaveSettings(Dictionary<string, XElement> settingsDict, bool saveNoMatterIfValid);

        ChartProperties ChartProperties { get; set; }

        FilterProperties FilterProperties { get; set; }

        ConnectionInfo AddinConnectionInfo { get; }

        ConnectionInfo GlobalConnectionInfo { get; }

        bool IsProtected { get; set; }

        SettingsValidationResult ValidateSettings();
        SettingsValidationResult ValidateAndSaveSettingsFromUI();
        DockPanel DeliverSettingsPanel();
        void RefillSettingsUI();
        void RequeryView(bool withDataBinding);
        void RedrawView();
        void OnActivated();
        DockPanel DeliverDrawing();
        DockPanel DeliverMiniDrawing();
        void SetGlobalConnection(ConnectionInfo connect, bool withDataBinding);
        void SetTelerikTheme(TelerikTheme theme);
        void ApplicationClosing();
        void ExportAddIn(ExportFormat format);
        void ExportAddInData(ExportFormatData format);
        RadPane AddInDockingContainer { get; set; }
        void SetPaneTitleInUI(string paneTitle);
        void SetExistingAddins(List<AddinRepresentation> addins);
        void AddDataFilter(FilterProperties filter);
        void RemoveDataFilter(FilterProperties filter);
        event System.EventHandler FilterChanged;


        // ---------------------------------
        // zooming
        // ---------------------------------
        bool ParticipatesInZooming { get; }


        // ---------------------------------
        // scrolling
        // ---------------------------------
        bool ParticipatesInScrolling { get; }

        // zooming
        void ResetZooming(ZoomReset reset);


        // known version
        void CheckVersion(Dictionary<string, XElement> settingsDict);

        event System.EventHandler TitleFontChanged;

        // grid element
        UserControl RadGridView { get; set; }

        void UndoChanges();
    }
}
