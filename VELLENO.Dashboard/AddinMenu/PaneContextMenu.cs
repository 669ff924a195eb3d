/*
 * Builds the right-click menu of an add-in panel from localized texts and wires each item to a
 * handler on DashboardApp or AddInDocking. One helper makes every item and sets its name, header,
 * tooltip, Tag and enabled state, so each handler can find the view in the sender's Tag. Enabled
 * and checked states come from readOnly and the current layout at build time and are not
 * recomputed afterwards.
 */
using System;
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
        /// read-only mode the items that change the board are disabled. The data exports offered are
        /// those that BasicDB writes.
        /// </summary>
        public static void AddContextMenu(IViewable view, DashboardApp app, AddInDocking dock, bool readOnly, TranslationSupport ts, DashboardSection section)
        {
            // Without a view or a panel there is nothing to attach the menu to, so the call
            // returns without doing anything.
            if (view == null || view.AddInPanel == null)
                return;
            AppContextMenu keys = section.Keys.AppContextMenu;
            // Each localized text is looked up in the given section. The keys come from the
            // section's AppContextMenu and Global key sets.
            Func<string, string> text = key => ts.Get(section.SectionName, key);
            ContextMenu menu = new ContextMenu();

            menu.Items.Add(Item(view, "Einstellungen", text(keys.SettingsLabel), text(keys.SettingsAddinTooltip), app.OnSettingsClick, !readOnly));

            // Group items get a null handler, so clicking one only opens its submenu.
            MenuItem refresh = Item(view, "Aktualisieren", text(keys.RefreshLabel), text(keys.RefreshTooltip), null, true);
            refresh.Items.Add(Item(view, "AktualisierenAddin", text(section.Keys.Global.Addin), text(keys.RefreshAddinTooltip), app.OnRequeryClick, true));
            refresh.Items.Add(Item(view, "AktualisierenAlle", text(keys.RefreshAllLabel), text(keys.RefreshAllTooltip), app.OnRequeryAllClick, true));
            menu.Items.Add(refresh);
            menu.Items.Add(new Separator());

            MenuItem visible = Item(view, "Sichtbar", text(keys.VisibleLabel), text(keys.VisibleTooltip), dock.OnSetInvisible, !readOnly);
            visible.IsCheckable = true;
            // Check marks are plain values copied at build time, not bindings, so later changes to
            // the view or the dock do not show in them.
            visible.IsChecked = view.Sichtbar;
            menu.Items.Add(visible);

            MenuItem titleBar = Item(view, "Titelleiste_anzeigen", text(keys.ShowTitleLabel), text(keys.ShowTitleTooltip), dock.OnShowTitleBar, !readOnly);
            titleBar.IsCheckable = true;
            titleBar.IsChecked = view.ShowPaneTitleBars;
            menu.Items.Add(titleBar);

            MenuItem freeze = Item(view, "Layout_einfrieren", text(keys.FreezeLayoutLabel), text(keys.FreezeLayoutTooltip), dock.OnFreezeLayout, !readOnly);
            freeze.IsCheckable = true;
            freeze.IsChecked = dock.LayoutFrozen;
            menu.Items.Add(freeze);

            // Floating and Delete also need an unfrozen layout. For example, with readOnly false
            // and LayoutFrozen true, both are disabled while the freeze item stays enabled, so the
            // layout can still be unfrozen.
            menu.Items.Add(Item(view, "Schwebend", text(keys.FloatingLabel), text(keys.FloatingTooltip), dock.OnFloating, !readOnly && !dock.LayoutFrozen));
            menu.Items.Add(Item(view, "Loeschen", text(keys.DeleteLabel), text(keys.DeleteTooltip), dock.OnRemove, !readOnly && !dock.LayoutFrozen));
            menu.Items.Add(new Separator());

            MenuItem graphics = Item(view, "ExportGrafik", text(keys.ExportGraphicsLabel), text(keys.ExportGraphicsTooltip), null, true);
            graphics.Items.Add(Item(view, "ExportGrafikExcel", text(section.Keys.Global.Excel), text(keys.ExportGraphicsExcelTooltip), dock.OnExportExcel, true));
            graphics.Items.Add(Item(view, "ExportGrafikPng", text(section.Keys.Global.Png), text(keys.ExportGraphicsPngTooltip), dock.OnExportPng, true));
            graphics.Items.Add(Item(view, "ExportGrafikBmp", text(section.Keys.Global.Bitmap), text(keys.ExportGraphicsBitmapTooltip), dock.OnExportBmp, true));
            graphics.Items.Add(Item(view, "ExportGrafikClipboard", text(section.Keys.Global.Clipboard), text(keys.ExportGraphicsClipboardTooltip), dock.OnExportClipboard, true));
            menu.Items.Add(graphics);

            MenuItem data = Item(view, "ExportDaten", text(keys.ExportDataLabel), text(keys.ExportDataTooltip), null, true);
            data.Items.Add(Item(view, "ExportDatenCsv", text(section.Keys.Global.Csv), text(keys.ExportDataCsvTooltip), dock.OnExportDataCsv, true));
            data.Items.Add(Item(view, "ExportDatenXml", text(section.Keys.Global.Xml), text(keys.ExportDataXmlTooltip), dock.OnExportDataXml, true));
            data.Items.Add(Item(view, "ExportDatenClipboard", text(section.Keys.Global.Clipboard), text(keys.ExportDataClipboardTooltip), dock.OnExportDataClipboard, true));
            menu.Items.Add(data);

            MenuItem zoom = Item(view, "ZoomZuruecksetzen", text(keys.ResetZoomLabel), text(keys.ResetZoomTooltip), null, true);
            // The X and Y headers are fixed text, not localized, and both reuse the reset-zoom
            // tooltip.
            zoom.Items.Add(Item(view, "ZoomX", "X", text(keys.ResetZoomTooltip), dock.OnResetZoomX, true));
            zoom.Items.Add(Item(view, "ZoomY", "Y", text(keys.ResetZoomTooltip), dock.OnResetZoomY, true));
            zoom.Items.Add(Item(view, "ZoomBeide", text(keys.ResetZoomBothLabel), text(keys.ResetZoomBothTooltip), dock.OnResetZoomBoth, true));
            menu.Items.Add(zoom);

            // Assigning replaces any menu the panel had, so calling this again rebuilds the menu
            // with the current states.
            view.AddInPanel.ContextMenu = menu;
        }

        /// <summary>
        /// Name must be a valid WPF element name, as every name passed here is. Tag carries the
        /// view for the handler.
        /// </summary>
        private static MenuItem Item(IViewable view, string name, string header, string toolTip, RoutedEventHandler click, bool enabled)
        {
            MenuItem item = new MenuItem() { Name = name, Header = header, ToolTip = toolTip, Tag = view, IsEnabled = enabled };
            if (click != null)
                item.Click += click;
            return item;
        }
    }
}
