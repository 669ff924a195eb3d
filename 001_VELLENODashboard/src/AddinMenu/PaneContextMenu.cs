using System.Windows;
using System.Windows.Controls;

using VELLENO.SelvoTix.MLS;
using VELLENO.Dashboard.Localization;
using VELLENO.Dashboard.Docking;
using VELLENO.Dashboard.Contracts.Viewable;


namespace VELLENO.Dashboard.AddinMenu
{
    public static class PaneContextMenu
    {
        /// <summary>
        /// Gives an add-in's panel its context menu. Every item carries the view in Tag, as the
        /// handlers expect; the checkable items are named, so Update can set their state. In
        /// read-only mode the items that change the board are disabled.
        /// </summary>
        public static void AddContextMenu(IViewable view, DashboardApp app, AddInDocking dock, bool readOnly, TranslationSupport ts, DashboardSection section)
        {
            if (view == null || view.AddInPanel == null)
                return;
            AppContextMenu keys = section.Keys.AppContextMenu;
            ContextMenu menu = new ContextMenu();

            menu.Items.Add(Item(view, "Einstellungen", ts.Get(section.SectionName, keys.SettingsLabel), ts.Get(section.SectionName, keys.SettingsAddinTooltip), app.OnSettingsClick, !readOnly));

            MenuItem refresh = Item(view, "Aktualisieren", ts.Get(section.SectionName, keys.RefreshLabel), ts.Get(section.SectionName, keys.RefreshTooltip), null, true);
            refresh.Items.Add(Item(view, "AktualisierenAddin", ts.Get(section.SectionName, section.Keys.Global.Addin), ts.Get(section.SectionName, keys.RefreshAddinTooltip), app.OnRequeryClick, true));
            refresh.Items.Add(Item(view, "AktualisierenAlle", ts.Get(section.SectionName, keys.RefreshAllLabel), ts.Get(section.SectionName, keys.RefreshAllTooltip), app.OnRequeryAllClick, true));
            menu.Items.Add(refresh);
            menu.Items.Add(new Separator());

            MenuItem visible = Item(view, "Sichtbar", ts.Get(section.SectionName, keys.VisibleLabel), ts.Get(section.SectionName, keys.VisibleTooltip), dock.OnSetInvisible, !readOnly);
            visible.IsCheckable = true;
            visible.IsChecked = view.Sichtbar;
            menu.Items.Add(visible);

            MenuItem titleBar = Item(view, "Titelleiste_anzeigen", ts.Get(section.SectionName, keys.ShowTitleLabel), ts.Get(section.SectionName, keys.ShowTitleTooltip), dock.OnShowTitleBar, !readOnly);
            titleBar.IsCheckable = true;
            titleBar.IsChecked = view.ShowPaneTitleBars;
            menu.Items.Add(titleBar);

            MenuItem freeze = Item(view, "Layout_einfrieren", ts.Get(section.SectionName, keys.FreezeLayoutLabel), ts.Get(section.SectionName, keys.FreezeLayoutTooltip), dock.OnFreezeLayout, !readOnly);
            freeze.IsCheckable = true;
            freeze.IsChecked = dock.LayoutFrozen;
            menu.Items.Add(freeze);

            menu.Items.Add(Item(view, "Schwebend", ts.Get(section.SectionName, keys.FloatingLabel), ts.Get(section.SectionName, keys.FloatingTooltip), dock.OnFloating, !readOnly && !dock.LayoutFrozen));
            menu.Items.Add(Item(view, "Loeschen", ts.Get(section.SectionName, keys.DeleteLabel), ts.Get(section.SectionName, keys.DeleteTooltip), dock.OnRemove, !readOnly && !dock.LayoutFrozen));
            menu.Items.Add(new Separator());

            MenuItem graphics = Item(view, "ExportGrafik", ts.Get(section.SectionName, keys.ExportGraphicsLabel), ts.Get(section.SectionName, keys.ExportGraphicsTooltip), null, true);
            graphics.Items.Add(Item(view, "ExportGrafikExcel", ts.Get(section.SectionName, section.Keys.Global.Excel), ts.Get(section.SectionName, keys.ExportGraphicsExcelTooltip), dock.OnExportExcel, true));
            graphics.Items.Add(Item(view, "ExportGrafikPng", ts.Get(section.SectionName, section.Keys.Global.Png), ts.Get(section.SectionName, keys.ExportGraphicsPngTooltip), dock.OnExportPng, true));
            graphics.Items.Add(Item(view, "ExportGrafikBmp", ts.Get(section.SectionName, section.Keys.Global.Bitmap), ts.Get(section.SectionName, keys.ExportGraphicsBitmapTooltip), dock.OnExportBmp, true));
            graphics.Items.Add(Item(view, "ExportGrafikClipboard", ts.Get(section.SectionName, section.Keys.Global.Clipboard), ts.Get(section.SectionName, keys.ExportGraphicsClipboardTooltip), dock.OnExportClipboard, true));
            menu.Items.Add(graphics);

            MenuItem data = Item(view, "ExportDaten", ts.Get(section.SectionName, keys.ExportDataLabel), ts.Get(section.SectionName, keys.ExportDataTooltip), null, true);
            data.Items.Add(Item(view, "ExportDatenCsv", ts.Get(section.SectionName, section.Keys.Global.Csv), ts.Get(section.SectionName, keys.ExportDataCsvTooltip), dock.OnExportDataCsv, true));
            data.Items.Add(Item(view, "ExportDatenWord", ts.Get(section.SectionName, section.Keys.Global.Word), ts.Get(section.SectionName, keys.ExportDataWordTooltip), dock.OnExportDataWord, true));
            data.Items.Add(Item(view, "ExportDatenXml", ts.Get(section.SectionName, section.Keys.Global.Xml), ts.Get(section.SectionName, keys.ExportDataXmlTooltip), dock.OnExportDataXml, true));
            data.Items.Add(Item(view, "ExportDatenExcel", ts.Get(section.SectionName, section.Keys.Global.Excel), ts.Get(section.SectionName, keys.ExportDataExcelTooltip), dock.OnExportDataExcel, true));
            data.Items.Add(Item(view, "ExportDatenClipboard", ts.Get(section.SectionName, section.Keys.Global.Clipboard), ts.Get(section.SectionName, keys.ExportDataClipboardTooltip), dock.OnExportDataClipboard, true));
            menu.Items.Add(data);

            MenuItem zoom = Item(view, "ZoomZuruecksetzen", ts.Get(section.SectionName, keys.ResetZoomLabel), ts.Get(section.SectionName, keys.ResetZoomTooltip), null, true);
            zoom.Items.Add(Item(view, "ZoomX", "X", ts.Get(section.SectionName, keys.ResetZoomTooltip), dock.OnResetZoomX, true));
            zoom.Items.Add(Item(view, "ZoomY", "Y", ts.Get(section.SectionName, keys.ResetZoomTooltip), dock.OnResetZoomY, true));
            zoom.Items.Add(Item(view, "ZoomBeide", ts.Get(section.SectionName, keys.ResetZoomBothLabel), ts.Get(section.SectionName, keys.ResetZoomBothTooltip), dock.OnResetZoomBoth, true));
            menu.Items.Add(zoom);

            view.AddInPanel.ContextMenu = menu;
        }

        private static MenuItem Item(IViewable view, string name, string header, string toolTip, RoutedEventHandler click, bool enabled)
        {
            MenuItem item = new MenuItem() { Name = name, Header = header, ToolTip = toolTip, Tag = view, IsEnabled = enabled };
            if (click != null)
                item.Click += click;
            return item;
        }
    }
}
