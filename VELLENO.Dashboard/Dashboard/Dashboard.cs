/*
 * Holds the dashboard-wide state: the options dictionaries, the active connection, the theme and
 * the add-in docking host. After loading, UpdateBoardAfterLoading sorts the add-ins into
 * filter-participating and non-participating lists and into timer-refresh lists. It then starts a
 * short-lived background thread that hands UpdateApplicationAfterStartup back to the UI dispatcher
 * at idle priority. That method requeries the views, applies the stored layout freeze, runs
 * filtering and refreshes pane titles. Reset restores default option dictionaries. AddInDocking is
 * not set by the constructor, so callers must assign it before using any of these methods.
 */
using VELLENO.Dashboard.BoardLayout;
using VELLENO.Dashboard.Config;
using VELLENO.Dashboard.Contracts.Viewable;
using VELLENO.Dashboard.Docking;
using VELLENO.Dashboard.EntryPoint;
using VELLENO.Dashboard.Filtering;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.DataFilter;
using VELLENO.Dashboard.Structs.Design;
using VELLENO.Dashboard.Structs.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Threading;

namespace VELLENO.Dashboard.Dashboard
{
    internal class Dashboard
    {
        /// <summary>
        /// Dereferenced without a null check by UpdateBoardAfterLoading,
        /// UpdateAddinRepresentations, SetTelerikTheme and Reset, so it must be assigned first.
        /// </summary>
        public AddInDocking AddInDocking;
        private ConnectionInfo _appConnectInfo;
        public ConnectionInfo AppConnectInfo
        {
            get
            {
                return _appConnectInfo;
            }
            set
            {
                // Only non-null values notify GlobalConnectionChanged, so clearing the connection
                // raises no event. While it is null, UpdateApplicationAfterStartup skips every
                // requery.
                _appConnectInfo = value;
                if (value != null)
                    GlobalConnectionChanged.Invoke(_appConnectInfo);
            }
        }

        public readonly EntryPointArguments EntryPointArguments;

        public BoardOptions BoardOptions { get; private set; }
        public Structs.Chart.StyleSettings.TelerikTheme BoardTheme { get; set; }
        public VellenoWareSelectParameters VellenoWareSelectParameters { get; private set; }

        /// <summary>
        /// Starts as an empty delegate, so the setter's Invoke has a target even when nobody
        /// subscribed.
        /// </summary>
        public Action<ConnectionInfo> GlobalConnectionChanged = delegate { };
        public bool InitializeSuccessfull = true;
        public bool AllAddinsSuccessfull = true;
        public bool AdminRight = false;

        /// <summary>
        /// Maps each DashboardSettings value to the string key used in the BoardOptions
        /// dictionaries and the layout dictionary.
        /// </summary>
        public Dictionary<DashboardSettings, string> settingNames = SettingNames.GetDashboardSettingNames();
        /// <summary>
        /// Rebuilt by UpdateAddinsForFilteringRefreshAdorn: add-ins that at least one filter add-in
        /// reports as participating.
        /// </summary>
        List<IViewable> filteredAddins = new List<IViewable>();
        List<IViewable> notFilteredAddins = new List<IViewable>();
        /// <summary>
        /// Add-ins with TimerRefresh set are split by ShowRefreshAdorner: with the adorner they go
        /// here, without it into refreshAddins.
        /// </summary>
        List<IViewable> adornAddins = new List<IViewable>();
        List<IViewable> refreshAddins = new List<IViewable>();
        /// <summary>
        /// Raised at the end of UpdateAddinRepresentations after all pane titles are set.
        /// </summary>
        public Action AddinRepresentationsUpgedatet = delegate { };

        public Dashboard(EntryPointArguments entryPointArguments)
        {
            BoardOptions = new BoardOptions();
            EntryPointArguments = entryPointArguments;
            VellenoWareSelectParameters = new VellenoWareSelectParameters(entryPointArguments.ObjId, entryPointArguments.ProcId);
        }

        /// <summary>
        /// The dictionary is cleared first, so both Contains checks are always false and the
        /// defaults are always written: active "false" and interval "10".
        /// </summary>
        internal void CreateAutosaveDict()
        {
            BoardOptions.Autosave.Clear();
            if (!BoardOptions.Autosave.Keys.Contains(settingNames[DashboardSettings.AutosaveActive]))
            {
                BoardOptions.Autosave.Add(settingNames[DashboardSettings.AutosaveActive], "false");
            }
            if (!BoardOptions.Autosave.Keys.Contains(settingNames[DashboardSettings.AutosaveMinuteInterval]))
            {
                BoardOptions.Autosave.Add(settingNames[DashboardSettings.AutosaveMinuteInterval], "10");
            }
        }
        /// <summary>
        /// Because of the Clear, this always rewrites the account defaults, with user
        /// "Administrator" and enabled "false".
        /// </summary>
        internal void CreateAccountDict()
        {
            BoardOptions.Account.Clear();
            if (!BoardOptions.Account.Keys.Contains(settingNames[DashboardSettings.User]))
            {
                BoardOptions.Account.Add(settingNames[DashboardSettings.User], "Administrator");
            }
            if (!BoardOptions.Account.Keys.Contains(settingNames[DashboardSettings.Enabled]))
            {
                BoardOptions.Account.Add(settingNames[DashboardSettings.Enabled], "false");
            }
            if (!BoardOptions.Account.Keys.Contains(settingNames[DashboardSettings.Password]))
            {
                BoardOptions.Account.Add(settingNames[DashboardSettings.Password], "");
            }
        }
        internal void CreateConfigButtonDict()
        {
            // Cleared first, so the button always resets to the top left (Links_Oben) and visible.
            BoardOptions.ConfigButton.Clear();
            if (!BoardOptions.ConfigButton.Keys.Contains(settingNames[DashboardSettings.ConfigButtonPosition]))
            {
                BoardOptions.ConfigButton.Add(settingNames[DashboardSettings.ConfigButtonPosition], Enum.GetName(typeof(VELLENO.Dashboard.Structs.Settings.ConfigButtonPosition), VELLENO.Dashboard.Structs.Settings.ConfigButtonPosition.Links_Oben));
            }
            if (!BoardOptions.ConfigButton.Keys.Contains(settingNames[DashboardSettings.ConfigButtonActive]))
            {
                BoardOptions.ConfigButton.Add(settingNames[DashboardSettings.ConfigButtonActive], "true");
            }
        }

        /// <summary>
        /// Classification must run before the delayed startup update, because that update iterates
        /// the lists filled here.
        /// </summary>
        public void UpdateBoardAfterLoading()
        {   
            AddInDocking.LogLoadTimes("Start dashBoard.UpdateBoardAfterLoading()");
            UpdateAddinsForFilteringRefreshAdorn();
            AddInDocking.LogLoadTimes("Ende dashBoard.UpdateAddinsForFilteringRefreshAdorn()");
            StartUpdateApplicationAfterStartup();
        }

        /// <summary>
        /// Dispatcher.CurrentDispatcher is taken on the calling thread, so the delayed work comes
        /// back to that thread. IsBackground keeps this thread from holding the process open.
        /// </summary>
        private void StartUpdateApplicationAfterStartup()
        {
            Thread th = new Thread(new ParameterizedThreadStart(WaitForSomeSeconds));
            th.IsBackground = true;
            th.Start(Dispatcher.CurrentDispatcher);
        }

        /// <summary>
        /// Any argument that is not a Dispatcher is ignored, and then nothing is scheduled.
        /// </summary>
        private void WaitForSomeSeconds(object argument)
        {
            if (argument is Dispatcher)
            {
                Dispatcher dispTarget = argument as Dispatcher;
                Thread.Sleep(40); //als sleep ist 40 das minimum (wenn es zu wenig ist, bekommt Docking einen fehler und es wird auf einmal ein leere Addin angezigt)
                // SystemIdle makes the dispatcher run the update only after its pending
                // higher-priority work.
                dispTarget.BeginInvoke(DispatcherPriority.SystemIdle, new Action(() => { UpdateApplicationAfterStartup(); }));
            }
        }

        /// <summary>
        /// Non-participating add-ins are requeried before participating ones. Each requery passes
        /// true and is logged even when it is skipped for lack of a connection.
        /// </summary>
        private void UpdateApplicationAfterStartup()
        {
            AddInDocking.LogLoadTimes("Start dashBoard.UpdateApplicationAfterStartup()");
            foreach (var addin in notFilteredAddins)
            {
                if (AppConnectInfo != null) 
                    addin.RequeryView(true);

                AddInDocking.LogLoadTimes("Addin Requery gecallt");
            }

            List<IViewable> filterAddins = Filtering.Filtering.GetFilterAddins(AddInDocking.AddInPaneCombinations);
            foreach (var addin in filteredAddins)
            {
                if (AppConnectInfo != null) addin.RequeryView(true);
                AddInDocking.LogLoadTimes("Addin Requery gecallt");
            }

            // The frozen flag is a case-sensitive string compare: only "true" freezes, and any
            // other stored value, such as "True", unfreezes.
            if (BoardOptions.Layout != null && BoardOptions.Layout.ContainsKey(settingNames[DashboardSettings.LayoutFrozen]))
                AddInDocking.FreezeLayout(BoardOptions.Layout[settingNames[DashboardSettings.LayoutFrozen]] == "true" ? true : false);

            Filtering.Filtering.UpdateAddinsForFiltering(AddInDocking.AddInPaneCombinations);
            UpdateAddinRepresentations();

            AddInDocking.SetFreezingOption();
            AddInDocking.LogLoadTimes("Ende dashBoard.UpdateApplicationAfterStartup()");
        }

        /// <summary>
        /// Each add-in is checked against every filter add-in by Guid, and the first match ends the
        /// search. Example: filter F reports add-in A but not B, so A goes to filteredAddins and B
        /// to notFilteredAddins. An add-in without TimerRefresh joins neither refresh list.
        /// </summary>
        private void UpdateAddinsForFilteringRefreshAdorn()
        {
            List<IViewable> filterAddins = Filtering.Filtering.GetFilterAddins(AddInDocking.AddInPaneCombinations);

            filteredAddins.Clear();
            notFilteredAddins.Clear();

            bool partic;
            foreach (var addin in AddInDocking.AddInPaneCombinations.AddIns)
            {
                partic = false;
                foreach (var filterAddin in filterAddins)
                {
                    if (filterAddin.FilterProperties.IsAddinParticipating(addin.Guid))
                    {
                        partic = true;
                        break;
                    }
                }

                if (partic)
                    filteredAddins.Add(addin);
                else
                    notFilteredAddins.Add(addin);

                if (addin.ShowRefreshAdorner && addin.TimerRefresh)
                    adornAddins.Add(addin);
                else if (addin.TimerRefresh)
                    refreshAddins.Add(addin);
            }
        }

        /// <summary>
        /// Resets every pane title to the add-in's current PaneTitle, then notifies subscribers.
        /// </summary>
        public void UpdateAddinRepresentations()
        {
            foreach (var addin in AddInDocking.AddInPaneCombinations.AddIns)
                AddInDocking.AddInPaneCombinations.SetPaneTitleForAddIn(addin, addin.PaneTitle);

            AddinRepresentationsUpgedatet();
        }

        /// <summary>
        /// The docking theme is set first. Each add-in then validates and stores its UI settings
        /// before it receives the new theme.
        /// </summary>
        public void SetTelerikTheme()
        {
            AddInDocking.SetTheme(BoardTheme);
            foreach (IViewable addin in AddInDocking.AddInPaneCombinations.AddIns)
            {
                addin.ValidateAndSaveSettingsFromUI();
                addin.SetTelerikTheme(BoardTheme);
            }
        }

        /// <summary>
        /// Clears the docking, rebuilds the layout dictionary and the three option dictionaries
        /// with their defaults, and marks initialization as successful again.
        /// </summary>
        public void Reset()
        {
            AddInDocking.Reset();

            Layout.CreateLayoutDict(BoardOptions.Layout);
            CreateAccountDict();
            CreateAutosaveDict();
            CreateConfigButtonDict();

            InitializeSuccessfull = true;
        }
    }
}
