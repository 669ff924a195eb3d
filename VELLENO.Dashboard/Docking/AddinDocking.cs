/*
 * Manages the Telerik RadDocking surface of a dashboard board by pairing each add-in view
 * (IViewable) with a RadPane in one AddInPaneCombinations, which SaveLoadDocking also receives for
 * saving, loading and snapshotting the layout. New views go through PrepareNewAddIn, which
 * attaches the pane context menu, optionally requeries data and subscribes to the view's
 * visibility, title and filter events. They then get a fresh pane, or one from a loaded layout
 * matched by position. Hiding a view removes its pane but keeps the view paired with null, so
 * showing it again builds a new pane. Freezing locks pane sizes, closing and floating, and several
 * operations unfreeze first; changes are reported through PropertyChanged and, when open, the
 * settings window.
 */
using System;
using System.Xml.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using VELLENO.Dashboard.AddinMenu;
using VELLENO.Dashboard.Contracts.Viewable;
using VELLENO.Dashboard.Structs.Export;
using VELLENO.Dashboard.Structs.Chart;
using ViewType = VELLENO.Dashboard.Structs.ViewType;
using DataFilter = VELLENO.Dashboard.Filtering.Filtering;
using VELLENO.SelvoTix.MLS;
using VELLENO.Dashboard.Structs.Design;
using VELLENO.Dashboard.Structs;

namespace VELLENO.Dashboard.Docking
{
    public class AddInDocking
    {
        /// <summary>
        /// Docking host taken from the board; every pane created here goes under it, and Reset and
        /// FreezeSplitters walk its content.
        /// </summary>
        private RadDocking dockManager;
        private DashboardApp app;
        private Dashboard.Dashboard dashboard;

        /// <summary>
        /// Translation source and key sections: section feeds message boxes and menus, secStructs
        /// the type names used in generated pane titles.
        /// </summary>
        private TranslationSupport ts;
        private VELLENO.Dashboard.Localization.DashboardSection section;
        private VELLENO.Dashboard.Structs.Localization.StructsSection secStructs;

        private SaveLoadDocking saveLoadDocking;
        private AddInPaneCombinations addInPaneCombinations;
        public AddInPaneCombinations AddInPaneCombinations
        {
            get { return addInPaneCombinations; }
            set { addInPaneCombinations = value; }
        }

        /// <summary>
        /// Separate instance that TakeSnapshot refills from the live pairing and ReloadSnapshot
        /// copies back into it.
        /// </summary>
        private AddInPaneCombinations AddInCopy = new AddInPaneCombinations();

        /// <summary>
        /// Setting the property only stores the flag and changes no pane, so FreezeLayout is the
        /// way to keep panes, splitters and menus in step with it.
        /// </summary>
        private bool layoutFrozen = false;
        public bool LayoutFrozen
        {
            get { return layoutFrozen; }
            set { layoutFrozen = value; }
        }

        /// <summary>
        /// Board-wide title bar state, written only by ShowTitleBars(bool, bool); each view keeps
        /// its own choice in ShowPaneTitleBars.
        /// </summary>
        private bool titelBarsVisible = false;
        public bool TitelBarsVisible
        {
            get { return titelBarsVisible; }
            set { titelBarsVisible = value; }
        }

        /// <summary>
        /// Starts as a no-op so it can be invoked without a null check; every call in this class
        /// passes false, after a change to panes, titles, filters or freezing.
        /// </summary>
        public Action<bool> PropertyChanged = ((a) => { });

        /// <summary>
        /// Lets the first filter-participants event be applied differently from later ones; it is
        /// one flag per docking instance, not per view.
        /// </summary>
        private bool initialFilterChange = true;

        private static Action<bool> boardRepresentationChanged;

        /// <summary>
        /// The board supplies the dock manager; the pairing is created here and handed to
        /// SaveLoadDocking, whose layout-change event marks the board dirty and re-checks the
        /// freeze option.
        /// </summary>
        internal AddInDocking(Board board, DashboardApp app, Dashboard.Dashboard dashboard, TranslationSupport ts, VELLENO.Dashboard.Localization.DashboardSection section, VELLENO.Dashboard.Structs.Localization.StructsSection structsSection)
        {
            this.app = app;
            this.dockManager = board.DashboardDockManager;
            this.dashboard = dashboard;

            this.ts = ts;
            this.section = section;
            this.secStructs = structsSection;

            AddInPaneCombinations = new AddInPaneCombinations();
            saveLoadDocking = new SaveLoadDocking(dockManager, AddInPaneCombinations);
            saveLoadDocking.DockingLayoutChanged += new Action(DockingLayoutChangedHandler);
        }

        public void Reset()
        {
            // The pairing is cleared before the panes go, so a FreezeLayout(false) triggered by
            // RemovePane finds no paired panes to update.
            AddInPaneCombinations.Clear();

            IEnumerable<RadPane> panes = dockManager.Panes;
            // Panes are copied into a list first because RemovePane detaches each one from the
            // dock manager, which may change the collection being enumerated.
            List<RadPane> lpanes = new List<RadPane>();
            foreach (RadPane pane in panes)
            {
                lpanes.Add(pane);
            }
            foreach (RadPane pane in lpanes)
            {
                RemovePane(pane);
            }

            if (app.settingsWindow != null)
                app.settingsWindow.UpdateSelectionCombo(false, -1);
        }

        /// <summary>
        /// For views whose pane comes from a loaded layout: the view is prepared, then paired with
        /// a matching existing pane when addToPaneImmediately is set.
        /// </summary>
        public void NewAddInWithExistingPane(IViewable view, bool withRequery, bool addToPaneImmediately)
        {
            PrepareNewAddIn(view, withRequery);
            AddViewToAddinPaneCombinations(view, addToPaneImmediately);
        }

        private void AddViewToAddinPaneCombinations(IViewable view, bool addToPaneImmediately)
        {
            // The view is registered without a pane first, so it is known to the pairing even when
            // no pane matches; its Sichtbar menu item starts unchecked.
            AddInPaneCombinations.Add(view, null);
            Update.SetContextMenuChecked(view, false, "Sichtbar", addInPaneCombinations);
            if (addToPaneImmediately)
            {
                // A pane matches when its header or serialization tag reads as the view's
                // position, e.g. Position 3 matches a pane whose Header or tag is "3"; the first
                // match wins and the loop stops.
                long position = view.Position;
                bool inserted = false;
                foreach (RadPane pane in dockManager.Panes)
                {
                    if (Convert.ToString(pane.Header) == position.ToString() || RadDocking.GetSerializationTag(pane) == position.ToString())
                    {
                        // The add-in is inserted into the pane before the pane is paired with the
                        // view, then the Sichtbar item is checked.
                        saveLoadDocking.InsertAddinIntoPane(view, pane);
                        AddInPaneCombinations.Add(view, pane);
                        Update.SetContextMenuChecked(view, true, "Sichtbar", addInPaneCombinations);
                        inserted = true;
                        break;
                    }
                }
                // Without a matching pane the view stays paired with null, so it counts as hidden
                // and its item stays unchecked.
                if (!inserted)
                {
                    Update.SetContextMenuChecked(view, false, "Sichtbar", addInPaneCombinations);
                }
            }
        }

        /// <summary>
        /// Adds a view in a pane of its own; totallyFresh applies the board theme to the view. A
        /// frozen layout is unfrozen first, and SetFreezingOption runs at the end to re-enable or
        /// disable freezing for the new layout.
        /// </summary>
        public void NewAddInWithNewPane(IViewable view, bool totallyFresh, bool withRequery)
        {
            PrepareNewAddIn(view, withRequery);
            if(totallyFresh)
                view.SetTelerikTheme(dashboard.BoardTheme);

            if (LayoutFrozen)
                FreezeLayout(false);

            RadPane pane = CreatePane();
            pane.Content = view.AddInPanel;

            AddInPaneCombinations.Add(view, pane);

            // Title generation runs after the view is paired, so it is counted and renamed if its
            // title is empty or taken; UpdatePaneTitle then copies the resulting title to the
            // pane.
            GeneratePaneHeadersForAllAddins();

            UpdatePaneTitle(pane, view);
            if (app.settingsWindow != null)
                app.settingsWindow.UpdateSelectionCombo(false, -1);
            Update.SetContextMenuChecked(view, true, "Sichtbar", addInPaneCombinations);

            SetFreezingOption();

            if (app.settingsWindow != null)
                app.settingsWindow.SelectAddIn(view);
        }

        /// <summary>
        /// Gives a view already in the pairing a new pane, as when it is shown again after being
        /// hidden; both its Sichtbar and Titelleiste_anzeigen items end up checked.
        /// </summary>
        public void ExistingAddInWithNewPane(IViewable view)
        {
            if (LayoutFrozen)
                FreezeLayout(false);

            RadPane pane = CreatePane();
            pane.Content = view.AddInPanel;
            AddInPaneCombinations.SetPaneForAddIn(view, pane);
            UpdatePaneTitle(pane, view);
            Update.SetContextMenuChecked(view, true, "Sichtbar", addInPaneCombinations);
            Update.SetContextMenuChecked(view, true, "Titelleiste_anzeigen", addInPaneCombinations);

            SetFreezingOption();
        }

        /// <summary>
        /// Wraps each new pane in its own RadPaneGroup inside its own RadSplitContainer, added
        /// straight to the dock manager; the group's size changes are reported to SaveLoadDocking.
        /// The pane is moved to the document host and made floating-dockable before the shared pane
        /// settings are applied.
        /// </summary>
        private RadPane CreatePane()
        {
            RadPane pane = new RadPane();
            //Needed if every addin gets its own paneGroup, otherwise toolbar wont appear
            RadPaneGroup paneGroup = new RadPaneGroup();
            paneGroup.SizeChanged += new SizeChangedEventHandler(saveLoadDocking.Container_SizeChanged);

            RadSplitContainer splitter = new RadSplitContainer();
            paneGroup.Items.Add(pane);
            splitter.Items.Add(paneGroup);
            dockManager.Items.Add(splitter);

            pane.MoveToDocumentHost();
            pane.MakeFloatingDockable();

            Helpers.SetPaneProperties(pane);

            return pane;
        }

        /// <summary>
        /// Reference comparison picks the registered entry; a pane, if present, is detached before
        /// the entry is removed. break leaves the loop right after Remove so enumeration does not
        /// go on over a changed collection. The settings window, when open, is refreshed with 0 and
        /// loses its selection even if the view was not found.
        /// </summary>
        public void RemoveAddIn(IViewable aView)
        {
            RadPane closedPane;
            //Loop used, beacause this aView could be pointed at by a von KmSysytem added addin
            foreach(IViewable view in AddInPaneCombinations.AddIns)
                if (view == aView)
                {
                    closedPane = AddInPaneCombinations.GetPaneForAddIn(view);
                    if (closedPane != null)
                        RemovePane(closedPane);
                    AddInPaneCombinations.Remove(view);
                    break;
                }

            if (app.settingsWindow != null)
                app.settingsWindow.UpdateSelectionCombo(false, 0);
            if (app.settingsWindow != null)
                app.settingsWindow.SelectAddIn(null);
        }

        /// <summary>
        /// The context menu is built read-only when the board is. With doRequery the view loads
        /// data through the dashboard's global connection if one is set, else requeries itself;
        /// without it no load starts here. Each call subscribes the four view events again, so one
        /// call per view keeps each event handled once.
        /// </summary>
        public void PrepareNewAddIn(IViewable view, bool doRequery)
        {
            PaneContextMenu.AddContextMenu(view, app, this, dashboard.EntryPointArguments.BoardIsReadonly, ts, section);
            if(doRequery)
            {
                if (dashboard.AppConnectInfo != null)
                    view.SetGlobalConnection(dashboard.AppConnectInfo, doRequery);
                else
                    view.RequeryView(doRequery);
            }
            view.UpdateViewableProperties();
            view.SetToVisible += new EventHandler(OnSetVisible);
            view.PaneTitleChanged += new EventHandler(OnPaneTitleChanged);
            view.FilterConditionsChanged += new EventHandler(OnFilterConditionsChanged);
            view.FilterParticipantsChanged += new EventHandler(OnFilterParticipantsChanged);
        }

        /// <summary>
        /// Delegates to SaveLoadDocking, passing removeFloatingPanes through unchanged.
        /// </summary>
        public XElement SaveDocking(bool removeFloatingPanes)
        {
            return saveLoadDocking.SaveDocking(removeFloatingPanes);
        }

        #region Events

        /// <summary>
        /// Applies or lifts the freeze in one pass: paired panes lose or regain closing, docked
        /// ones also floating (a pane already floating keeps its CanFloat), every laid-out element
        /// under the dock manager has its size pinned or released, and title bars are hidden or
        /// restored.
        /// </summary>
        public void FreezeLayout(bool freeze)
        {
            LayoutFrozen = freeze;
            foreach (var pane in AddInPaneCombinations.Panes)
                if (pane != null)
                {
                    pane.CanUserClose = !freeze;
                    if (!pane.IsFloating)
                        pane.CanFloat = !freeze;
                }
            FreezeSplitters(dockManager, freeze);
            // Freezing hides every title bar without touching each view's ShowPaneTitleBars;
            // unfreezing restores each pane from that stored per-view flag.
            if (freeze)
                ShowTitleBars(!freeze, false);
            else
                ShowTitleBars();

            Update.SetContextMenusChecked(freeze, "Layout_einfrieren", addInPaneCombinations);
            // On a read-only board these items stay disabled.
            bool enableChanges = !freeze && !dashboard.EntryPointArguments.BoardIsReadonly;
            Update.SetContextMenusEnabled(enableChanges, "Schwebend", addInPaneCombinations);
            Update.SetContextMenusEnabled(enableChanges, "Loeschen", addInPaneCombinations);
            Update.SetContextMenusEnabled(enableChanges, "Sichtbar", addInPaneCombinations);

            // The stored option is updated only when the Layout dictionary already holds the
            // LayoutFrozen key; no key is added here.
            if(dashboard.BoardOptions.Layout != null && dashboard.BoardOptions.Layout.ContainsKey(dashboard.settingNames[VELLENO.Dashboard.Structs.Settings.DashboardSettings.LayoutFrozen]))
                dashboard.BoardOptions.Layout[dashboard.settingNames[VELLENO.Dashboard.Structs.Settings.DashboardSettings.LayoutFrozen]] = freeze ? "true" : "false";
                
            if(app.settingsWindow != null)
                app.settingsWindow.UpdateConfigUI();
        }

        /// <summary>
        /// Toggles the freeze from a menu; only the board-level item Layout_einfrierenBoard has its
        /// check mark set here, and only when it is checkable.
        /// </summary>
        public void OnFreezeLayout(object sender, RoutedEventArgs e)
        {
            FreezeLayout(!LayoutFrozen);
            PropertyChanged(false);

            if (sender is MenuItem && (sender as MenuItem).Name == "Layout_einfrierenBoard")
                if ((sender as MenuItem).IsCheckable)
                    (sender as MenuItem).IsChecked = LayoutFrozen;
        }

        /// <summary>
        /// Recursive walk of the item tree under the dock manager. Each element with nonzero actual
        /// size is pinned to it, e.g. a group 250 wide and 180 high gets MinWidth = MaxWidth = 250
        /// and MinHeight = MaxHeight = 180; unfreezing resets such elements to the range 40 to
        /// 3000. Elements with zero actual width or height are left untouched either way.
        /// </summary>
        private void FreezeSplitters(ItemsControl coll, bool freeze)
        {
            foreach (object item in coll.Items)
            {
                if (item is FrameworkElement)
                {
                    if ((item as FrameworkElement).ActualWidth != 0 && (item as FrameworkElement).ActualHeight != 0)
                    {
                        (item as FrameworkElement).MinWidth = freeze ? (item as FrameworkElement).ActualWidth : 40;
                        (item as FrameworkElement).MaxWidth = freeze ? (item as FrameworkElement).ActualWidth : 3000;
                        (item as FrameworkElement).MinHeight = freeze ? (item as FrameworkElement).ActualHeight : 40;
                        (item as FrameworkElement).MaxHeight = freeze ? (item as FrameworkElement).ActualHeight : 3000;
                    }
                }

                // Recursion follows Items only, so children that are not items of an ItemsControl
                // are not reached.
                if (item is ItemsControl)
                    FreezeSplitters(item as ItemsControl, freeze);
            }
        }

        /// <summary>
        /// Restores each paired pane's header from its view's own ShowPaneTitleBars and syncs the
        /// menu check; panes without a paired view are skipped.
        /// </summary>
        public void ShowTitleBars()
        {
            IViewable view;
            foreach (var pane in AddInPaneCombinations.Panes)
                if (pane != null)
                {
                    view = AddInPaneCombinations.GetAddInForPane(pane);
                    if (view != null)
                    {
                        pane.PaneHeaderVisibility = view.ShowPaneTitleBars ? Visibility.Visible : Visibility.Collapsed;
                        Update.SetContextMenuChecked(view, view.ShowPaneTitleBars, "Titelleiste_anzeigen", addInPaneCombinations);
                    }
                }
        }

        /// <summary>
        /// Sets all paired panes' headers at once. With setForAddins the choice is stored into
        /// every view's ShowPaneTitleBars, so a later ShowTitleBars() keeps it; without it only
        /// panes and menu checks change and the views keep their own flags.
        /// </summary>
        public void ShowTitleBars(bool show, bool setForAddins)
        {
            TitelBarsVisible = show;
            foreach (RadPane pane in AddInPaneCombinations.Panes)
                if (pane != null)
                    pane.PaneHeaderVisibility = show ? Visibility.Visible : Visibility.Collapsed;

            if (setForAddins)
            {
                foreach (IViewable view in AddInPaneCombinations.AddIns)
                {
                    view.ShowPaneTitleBars = show;
                    Update.SetContextMenuChecked(view, view.ShowPaneTitleBars, "Titelleiste_anzeigen", addInPaneCombinations);
                }
            }
            else
            {
                foreach (IViewable view in AddInPaneCombinations.AddIns)
                {
                    Update.SetContextMenuChecked(view, show, "Titelleiste_anzeigen", addInPaneCombinations);
                }
            }
            PropertyChanged(false);
        }

        /// <summary>
        /// Flips the view's flag and, separately, the pane's current header visibility; the pane
        /// follows its own state, not the new flag, so the two stay matched only if they matched
        /// before.
        /// </summary>
        private void ShowTitleBar(IViewable view)
        {
            view.ShowPaneTitleBars = !view.ShowPaneTitleBars;
            RadPane pane = AddInPaneCombinations.GetPaneForAddIn(view);
            if(pane != null)
                pane.PaneHeaderVisibility = pane.PaneHeaderVisibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The sender's Tag must hold the view; any other sender is ignored.
        /// </summary>
        public void OnShowTitleBar(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement)
                if ((sender as FrameworkElement).Tag is IViewable)
                {
                    ShowTitleBar((sender as FrameworkElement).Tag as IViewable);
                    PropertyChanged(false);
                }
        }

        /// <summary>
        /// Frozen docked panes have CanFloat off, so the layout is unfrozen before the view's pane
        /// is floated.
        /// </summary>
        public void OnFloating(object sender, RoutedEventArgs e)
        {
            if(sender is FrameworkElement)
                if ((sender as FrameworkElement).Tag is IViewable)
                    if(AddInPaneCombinations.GetPaneForAddIn((sender as FrameworkElement).Tag as IViewable) != null)
                    {
                        if (LayoutFrozen)
                            FreezeLayout(false);

                        AddInPaneCombinations.GetPaneForAddIn((sender as FrameworkElement).Tag as IViewable).MakeFloatingDockable();
                        PropertyChanged(false);
                    }
        }

        /// <summary>
        /// Goes through the confirmation path of AskAndRemoveAddIn; its result is not used here.
        /// </summary>
        public void OnRemove(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement)
                if ((sender as FrameworkElement).Tag is IViewable)
                    AskAndRemoveAddIn((sender as FrameworkElement).Tag as IViewable);
        }

        /// <summary>
        /// Removes the view once the user confirmed it, as the pane menu and the settings window
        /// do: a protected view stays, with a message; a filter view first takes its filter from
        /// the others. The board is then marked changed. Returns whether the view was removed.
        /// </summary>
        public bool AskAndRemoveAddIn(IViewable view)
        {
            // Protected views are refused before any question, reusing the can't-be-set-invisible
            // message.
            if (view.IsProtected)
            {
                MessageBox.Show(ts.Get(section.SectionName, section.Keys.Docking.AddinCantBeSetInvisible),
                            ts.Get(section.SectionName, section.Keys.Global.ApplicationTitle),
                            MessageBoxButton.OK,
                            MessageBoxImage.Information);
                return false;
            }
            // Yes is the default button; any other answer leaves the board unchanged.
            if (MessageBox.Show(ts.Get(section.SectionName, section.Keys.SettingsKeys.RemoveAddInQuestion),
                            ts.Get(section.SectionName, section.Keys.Global.ApplicationTitle),
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question, MessageBoxResult.Yes) != MessageBoxResult.Yes)
                return false;

            if (view.FilterProperties != null)
                DataFilter.SetDataFilterForAddins(view.FilterProperties, AddInPaneCombinations, true, false);
            RemoveAddIn(view);
            // After removal the remaining views' filtering is refreshed and the board is marked
            // dirty.
            DataFilter.UpdateAddinsForFiltering(AddInPaneCombinations);
            app.IsDashboardDirty = true;
            return true;
        }

        /// <summary>
        /// Hides a view by removing its pane while keeping the view paired with null. The sender
        /// may be the pane, the view itself (from OnSetVisible, with e null) or a menu item mapped
        /// through the pairing; other senders, or a view without a pane, do nothing.
        /// </summary>
        public void OnSetInvisible(object sender, RoutedEventArgs e)
        {
            IViewable view = null;
            RadPane pane = null;
            if (sender is RadPane)
            {
                view = AddInPaneCombinations.GetAddInForPane(sender as RadPane);
                pane = sender as RadPane;
            }
            else if(sender is IViewable)
            {
                view = sender as IViewable;
                pane = AddInPaneCombinations.GetPaneForAddIn(view);
            }
            else if (sender is MenuItem)
            {
                view = AddInPaneCombinations.GetAddInForMenuItem(sender as MenuItem);
                pane = AddInPaneCombinations.GetPaneForAddIn(view);
            }
            
            if (view != null && pane != null)
            {
                // A protected view keeps its pane; its Sichtbar item is re-checked and the routed
                // event, when there is one, is marked handled.
                if (view.IsProtected)
                {
                    MessageBox.Show(ts.Get(section.SectionName, section.Keys.Docking.AddinCantBeSetInvisible), ts.Get(section.SectionName, section.Keys.Global.ApplicationTitle), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    Update.SetContextMenuChecked(view, true, "Sichtbar", addInPaneCombinations);
                    if (e != null)
                        e.Handled = true;
                }
                else
                {
                    // A view sender whose Sichtbar is already false, the path from OnSetVisible,
                    // skips this; otherwise the UI settings are validated and saved before
                    // Sichtbar is cleared and the UI refilled.
                    if (!(sender is IViewable) || (sender as IViewable).Sichtbar)
                    {
                        view.ValidateAndSaveSettingsFromUI();
                        view.Sichtbar = false;
                        view.RefillSettingsUI();
                    }

                    RemovePane(pane);
                    
                    AddInPaneCombinations.SetPaneForAddIn(view, null);
                    PropertyChanged(false);

                    // VisibilityChanged is recorded only when no other change kind is pending, so
                    // an existing one is not overwritten.
                    if(view.SettingsChanged == SettingsChanged.None)
                        view.SettingsChanged = SettingsChanged.VisibilityChanged;
                }
            }
        }

        /// <summary>
        /// Handles the view's SetToVisible event in both directions for paired views only: a frozen
        /// layout is unfrozen, then Sichtbar true builds a pane if the view has none, and false
        /// hides it through OnSetInvisible with no routed event.
        /// </summary>
        public void OnSetVisible(object sender, EventArgs e)
        {
            if (sender is IViewable)
                if (AddInPaneCombinations.AddIns.Contains(sender as IViewable))
                {
                    if (LayoutFrozen)
                        FreezeLayout(false);

                    if ((sender as IViewable).Sichtbar)
                    {
                        if (AddInPaneCombinations.GetPaneForAddIn(sender as IViewable) == null)
                        {
                            ExistingAddInWithNewPane(sender as IViewable);
                            PropertyChanged(false);
                        }
                    }
                    else
                        OnSetInvisible(sender, null);
                }
        }

        /// <summary>
        /// Forwards pane activation to the paired view; panes not in the pairing are ignored.
        /// </summary>
        public void OnActivated(object sender, RoutedEventArgs e)
        {
            if (sender != null && sender is RadPane)
            {
                IViewable view = AddInPaneCombinations.GetAddInForPane(sender as RadPane);
                if (view != null)
                    view.OnActivated();
            }
        }

        /// <summary>
        /// Keeps a renamed view's pane title and header in step, then refreshes filtering, the
        /// dashboard's add-in representations and the settings window selection.
        /// </summary>
        private void OnPaneTitleChanged(object sender, EventArgs e)
        {
            if (sender is IViewable)
                if (AddInPaneCombinations.AddIns.Contains(sender as IViewable))
                {
                    RadPane pane = AddInPaneCombinations.GetPaneForAddIn(sender as IViewable);
                    if (pane != null)
                    {
                        pane.Title = (sender as IViewable).PaneTitle;
                        pane.Header = (sender as IViewable).PaneTitle;
                    }
                    DataFilter.UpdateAddinsForFiltering(AddInPaneCombinations);

                    dashboard.UpdateAddinRepresentations();
                    app.settingsWindow.UpdateSelectionCombo(true, -1);
                    app.settingsWindow.SelectAddIn(sender as IViewable);

                    PropertyChanged(false);
                }
        }

        /// <summary>
        /// Renames each view whose title is empty or already used by an earlier view, from the
        /// localized type name and a running count per ViewType. The count rises for every view of
        /// the type, titled or not: three views of one type titled "Sales", "", "Sales" keep
        /// "Sales" and become the type name plus 2 and plus 3.
        /// </summary>
        public void GeneratePaneHeadersForAllAddins()
        {
            Dictionary<ViewType, string> viewTypeNames = VELLENO.Dashboard.Structs.Settings.SettingNames.GetAddinTypeNames(ts, secStructs);
            Dictionary<ViewType, int> counter = new Dictionary<ViewType, int>();
            // Every ViewType value starts at zero, so the increment below never meets a missing
            // key.
            foreach (object viewType in Enum.GetValues(typeof(ViewType)))
                counter.Add((ViewType)viewType, 0);

            // Titles already in use, kept or generated, in iteration order; Contains compares
            // strings exactly and case-sensitively.
            ArrayList already = new ArrayList();
            string paneTitle;
            foreach (IViewable view in AddInPaneCombinations.AddIns)
            {
                counter[view.ViewType] = counter[view.ViewType] + 1;
                if (view.PaneTitle == "" || already.Contains(view.PaneTitle))
                {
                    paneTitle = viewTypeNames[view.ViewType] + " " + counter[view.ViewType].ToString();
                    AddInPaneCombinations.SetPaneTitleForAddIn(view, paneTitle);
                    already.Add(paneTitle);
                }
                else
                {
                    already.Add(view.PaneTitle);
                }
            }
        }

        /// <summary>
        /// Copies the view's title to the pane's Title and Header and back into the view's own UI.
        /// </summary>
        private void UpdatePaneTitle(RadPane pane, IViewable view)
        {
            pane.Title = view.PaneTitle;
            pane.Header = view.PaneTitle;
            view.SetPaneTitleInUI(view.PaneTitle);
        }

        /// <summary>
        /// Acts only for paired views raising DataFilterChangedEventArgs. The first such event on
        /// this instance passes its filter with the final flag false and raises no PropertyChanged;
        /// every later one passes true and raises PropertyChanged.
        /// </summary>
        private void OnFilterParticipantsChanged(object sender, EventArgs e)
        {
            if (sender is IViewable)
                if (e is VELLENO.Dashboard.Structs.DataFilter.DataFilterChangedEventArgs)
                    if (AddInPaneCombinations.AddIns.Contains(sender as IViewable))
                    {
                        if (initialFilterChange)
                        {
                            DataFilter.SetDataFilterForAddins((e as VELLENO.Dashboard.Structs.DataFilter.DataFilterChangedEventArgs).FilterProperties, AddInPaneCombinations, false, false);
                            initialFilterChange = false;
                        }
                        else
                        {
                            DataFilter.SetDataFilterForAddins((e as VELLENO.Dashboard.Structs.DataFilter.DataFilterChangedEventArgs).FilterProperties, AddInPaneCombinations, false, true);
                            PropertyChanged(false);
                        }
                    }
        }

        /// <summary>
        /// Unlike participant changes, condition changes always pass both flags false and raise no
        /// PropertyChanged.
        /// </summary>
        private void OnFilterConditionsChanged(object sender, EventArgs e)
        {
            if (sender is IViewable)
                if (e is VELLENO.Dashboard.Structs.DataFilter.DataFilterChangedEventArgs)
                    if (AddInPaneCombinations.AddIns.Contains(sender as IViewable))
                    {
                        DataFilter.SetDataFilterForAddins((e as VELLENO.Dashboard.Structs.DataFilter.DataFilterChangedEventArgs).FilterProperties, AddInPaneCombinations, false, false);
                    }
        }

        /// <summary>
        /// Unfreezes first, then detaches the pane and clears its Content so the view's panel loses
        /// its parent and can go into another pane, since a WPF element has only one logical
        /// parent. The pairing entry is left for callers to change.
        /// </summary>
        private void RemovePane(RadPane pane)
        {
            if (LayoutFrozen)
                FreezeLayout(false);

            pane.RemoveFromParent();
            pane.Content = null;
            pane = null;
        }

        /// <summary>
        /// The export handlers share one shape: the menu item's Tag carries the view, which exports
        /// itself in the given format; other senders do nothing.
        /// </summary>
        public void OnExportExcel(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement)
                if ((sender as FrameworkElement).Tag is IViewable)
                    ((sender as FrameworkElement).Tag as IViewable).ExportAddIn(ExportFormat.Excel);
        }

        public void OnExportBmp(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement)
                if ((sender as FrameworkElement).Tag is IViewable)
                    ((sender as FrameworkElement).Tag as IViewable).ExportAddIn(ExportFormat.Bmp);
        }

        public void OnExportClipboard(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement)
                if ((sender as FrameworkElement).Tag is IViewable)
                    ((sender as FrameworkElement).Tag as IViewable).ExportAddIn(ExportFormat.Clipboard);
        }

        public void OnExportPng(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement)
                if ((sender as FrameworkElement).Tag is IViewable)
                    ((sender as FrameworkElement).Tag as IViewable).ExportAddIn(ExportFormat.Png);
        }

        /// <summary>
        /// Data exports route through OnExportData with the matching format.
        /// </summary>
        public void OnExportDataXml(object sender, RoutedEventArgs e)
        {
            OnExportData(sender, e, ExportFormatData.Xml);
        }

        public void OnExportDataCsv(object sender, RoutedEventArgs e)
        {
            OnExportData(sender, e, ExportFormatData.Csv);
        }

        public void OnExportDataWord(object sender, RoutedEventArgs e)
        {
            OnExportData(sender, e, ExportFormatData.Word);
        }

        public void OnExportDataExcel(object sender, RoutedEventArgs e)
        {
            OnExportData(sender, e, ExportFormatData.Excel);
        }

        public void OnExportDataClipboard(object sender, RoutedEventArgs e)
        {
            OnExportData(sender, e, ExportFormatData.Clipboard);
        }

        public void OnExportData(object sender, RoutedEventArgs e, ExportFormatData exportType)
        {
            if (sender is FrameworkElement)
                if ((sender as FrameworkElement).Tag is IViewable)
                    ((sender as FrameworkElement).Tag as IViewable).ExportAddInData(exportType);
        }

        /// <summary>
        /// Zoom resets reach the view the same way, for the X axis, the Y axis or both.
        /// </summary>
        public void OnResetZoomX(object sender, RoutedEventArgs e)
        {
            if(sender is FrameworkElement)
                if((sender as FrameworkElement).Tag is IViewable)
                    ((sender as FrameworkElement).Tag as IViewable).ResetZooming(ZoomReset.X);
        }

        public void OnResetZoomY(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement)
                if ((sender as FrameworkElement).Tag is IViewable)
                    ((sender as FrameworkElement).Tag as IViewable).ResetZooming(ZoomReset.Y);
        }

        public void OnResetZoomBoth(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement)
                if ((sender as FrameworkElement).Tag is IViewable)
                    ((sender as FrameworkElement).Tag as IViewable).ResetZooming(ZoomReset.Both);
        }

        #endregion

        /// <summary>
        /// Themes only the dock manager; views get the board theme separately when added fresh.
        /// </summary>
        public void SetTheme(StyleSettings.TelerikTheme theme)
        {
            Themes.SetTheme(dockManager, theme);
        }

        #region public void methods

        /// <summary>
        /// Stores the current pairing and lets SaveLoadDocking store its layout; ReloadSnapshot
        /// restores the pairing first and refills each view's settings UI before the layout is
        /// reloaded.
        /// </summary>
        public void TakeSnapshot()
        {
            AddInCopy.Clear();
            AddInCopy.AddRange(AddInPaneCombinations);
            saveLoadDocking.TakeSnapshot();
        }

        public void ReloadSnapshot()
        {
            AddInPaneCombinations.Clear();
            AddInPaneCombinations.AddRange(AddInCopy);
            foreach(IViewable view in AddInPaneCombinations.AddIns)
                view.RefillSettingsUI();
            saveLoadDocking.ReloadSnapshot();
        }

        /// <summary>
        /// Only stores the value on SaveLoadDocking; this call loads no layout.
        /// </summary>
        public void SetInitialDockingLayoutXml(string file)
        {
            saveLoadDocking.initialLayoutXml = file;
        }

        /// <summary>
        /// The freeze option is re-checked after loading, since the loaded layout may hold floating
        /// panes.
        /// </summary>
        public void LoadInitialLayout()
        {
            saveLoadDocking.LoadInitialLayout();
            SetFreezingOption();
        }

        /// <summary>
        /// Forwards to the SaveLoadDocking method of the same name.
        /// </summary>
        public void WoodenHammerMethod()
        {
            saveLoadDocking.WoodenHammerMethod();
        }

        /// <summary>
        /// Subscribed in the constructor: any layout change marks the board dirty and re-evaluates
        /// whether freezing may be offered.
        /// </summary>
        private void DockingLayoutChangedHandler()
        {
            app.IsDashboardDirty = true;
            SetFreezingOption();
        }

        public void SetFreezingOption()
        {
            // Freezing is offered only while no pane floats, and never on a read-only board. While
            // frozen, the menu state is left as it is.
            if (!LayoutFrozen)
            {
                bool hasFloating = false;
                // Null entries belong to views without a pane and are skipped in the walk.
                if (AddInPaneCombinations.Panes != null)
                {
                    foreach (RadPane pane in AddInPaneCombinations.Panes)
                        if (pane != null)
                            if (pane.IsFloating)
                            {
                                hasFloating = true;
                                break;
                            }
                }
                Update.SetContextMenusEnabled(!hasFloating && !dashboard.EntryPointArguments.BoardIsReadonly, "Layout_einfrieren", AddInPaneCombinations);
            }
        }

        /// <summary>
        /// Passes the message on to the app's load-time log.
        /// </summary>
        public void LogLoadTimes(string message)
        {
            app.LogLoadTimes(message);
        }

        #endregion
    }
}
