using System;
using System.Collections.Generic;
using System.Linq;
using VELLENO.Dashboard.Contracts.Viewable;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.AddinSelectUI;

namespace VELLENO.Dashboard.Docking {
    /// <summary>
    /// Keeps one AddInPaneCombination per add-in in insertion order. Each projection property
    /// builds a new list on every read, in that same order. An index found in one projection is
    /// therefore valid in another only while the collection is not changed between the reads.
    /// </summary>
    public class AddInPaneCombinations : IEnumerable<AddInPaneCombination>, System.Collections.IEnumerable {
        private List<AddInPaneCombination> AddInPanes { get; set; }
        /// <summary>
        /// Returns a copy, so adding to or removing from it leaves the collection unchanged. Each
        /// read costs one pass over all entries.
        /// </summary>
        public List<IViewable> AddIns {
            get {
                List<IViewable> addins = new List<IViewable>();
                foreach (AddInPaneCombination combination in AddInPanes)
                    addins.Add(combination.AddIn);
                return addins;
            }
        }
        public List<RadPane> Panes {
            get {
                List<RadPane> panes = new List<RadPane>();
                foreach (AddInPaneCombination combination in AddInPanes)
                    panes.Add(combination.Pane);
                return panes;
            }
        }
        public List<ContextMenu> Menus {
            get {
                List<ContextMenu> menus = new List<ContextMenu>();
                foreach (AddInPaneCombination combination in AddInPanes)
                    menus.Add(combination.Menu);
                return menus;
            }
        }
        /// <summary>
        /// in der gleichen Reihenfolge wie Addins
        /// </summary>
        public List<string> AddinPaneNames {
            get {
                List<string> paneNames = new List<string>();
                foreach (AddInPaneCombination combination in AddInPanes)
                    paneNames.Add(combination.AddIn.PaneTitle);
                return paneNames;
            }
        }

        /// <summary>
        /// in der gleichen Reihenfolge wie Addins
        /// </summary>
        public List<AddinRepresentation> AddinRepresentations {
            get {
                List<AddinRepresentation> addinRepresentations = new List<AddinRepresentation>();
                foreach (AddInPaneCombination combination in AddInPanes)
                    addinRepresentations.Add(combination.AddinRepresentation);
                return addinRepresentations;
            }
        }

        public AddInPaneCombinations() {
            this.AddInPanes = new List<AddInPaneCombination>();
        }

        /// <summary>
        /// Enumerates the live list. Calling Add, Remove, Clear or AddRange during a foreach throws
        /// InvalidOperationException.
        /// </summary>
        public IEnumerator<AddInPaneCombination> GetEnumerator() {
            return AddInPanes.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return AddInPanes.GetEnumerator();
        }

        /// <summary>
        /// Nothing checks for duplicates. If the same view is added twice, the view-based lookups
        /// stop at the first match through IndexOf, so the later entry is never reached by them.
        /// </summary>
        public void Add(IViewable view, RadPane pane) {
            AddInPanes.Add(new AddInPaneCombination(view, pane));
        }

        /// <summary>
        /// Removes only the first entry for the view. A view that is not present is ignored.
        /// </summary>
        public void Remove(IViewable view) {
             
            if (AddIns.Contains(view))
                AddInPanes.RemoveAt(AddIns.IndexOf(view));
        }

        public void Clear() {
            AddInPanes.Clear();
        }

        public RadPane GetPaneForAddIn(IViewable view) {
            if (AddIns.Contains(view))
                return Panes[AddIns.IndexOf(view)];
            else return null;
        }

        public IViewable GetAddInForPane(RadPane pane) {
            if (Panes.Contains(pane))
                return AddIns[Panes.IndexOf(pane)];
            else return null;
        }

        /// <summary>
        /// Gibt das ContextMenu, das über der Visualisierung eines Add-Ins
        /// liegt, die er hier als Parameter angegeben wurde, zurück.
        /// </summary>
        /// <param name="view">Visualisierung, deren ContextMenu gewünscht wird</param>
        /// <returns></returns>
        public ContextMenu GetMenuForAddIn(IViewable view) {
            if (AddIns.Contains(view))
                return Menus[AddIns.IndexOf(view)];
            else return null;
        }

        public ContextMenu GetMenuForPane(RadPane pane) {
            if (Panes.Contains(pane))
                return Menus[Panes.IndexOf(pane)];
            else return null;
        }


        /// <summary>
        /// Only the pane is replaced. The menu, the stored title and the representation of the
        /// entry stay as they were.
        /// </summary>
        public void SetPaneForAddIn(IViewable view, RadPane pane) {
            if (AddIns.Contains(view))
               AddInPanes[AddIns.IndexOf(view)].Pane = pane;
        }

        /// <summary>
        /// Gibt zu einem MenuItem das IViewable-AddIn des dazugehörigen ContextMenu
        /// zurück
        /// </summary>
        /// <param name="menuItem">Zugehöriges MenuItem, welches auf dem ContextMenu liegt, welches die IView enthält</param>
        /// <returns>zugehörige IView zu dem MenuItem</returns>
        public IViewable GetAddInForMenuItem(MenuItem menuItem) {
            IViewable output = null;
            int curIndex = 0;
            bool found = false;
            // curIndex counts the menus passed before the one holding the item, so it indexes
            // AddIns in step. If no menu holds the item, the method returns null.
            foreach (ContextMenu menu in Menus) {
                if (menu != null && menu.Items.Contains(menuItem)) {
                    // gesuchtes ContextMenu
                    found = true;
                    break;
                }
                curIndex++;
            }
            if (found)
                output = AddIns[curIndex];
            return output;
        }

        /// <summary>
        /// Gibt zu einem MenuItem das Pane des dazugehörigen ContextMenu
        /// zurück
        /// </summary>
        /// <param name="menuItem">Zugehöriges MenuItem, welches auf dem ContextMenu liegt, welches die RadPane enthält</param>
        /// <returns>zugehörigen RadPane zu dem MenuItem</returns>
        public RadPane GetPaneForMenuItem(MenuItem menuItem) {
            RadPane output = null;
            int curIndex = 0;
            bool found = false;
            // This uses the same menu scan as GetAddInForMenuItem, but the index selects from
            // Panes.
            foreach (ContextMenu menu in Menus) {
                if (menu != null && menu.Items.Contains(menuItem)) {
                    // gesuchtes ContextMenu
                    found = true;
                    break;
                }
                curIndex++;
            }
            if (found)
                output = Panes[curIndex];
            return output;
        }


        /// <summary>
        /// Reads the title stored on the combination. AddinPaneNames instead reads the add-in's own
        /// PaneTitle, and SetPaneTitleForAddIn writes both so they agree. An unknown view gives an
        /// empty string rather than null.
        /// </summary>
        public string GetPaneTitleForAddIn(IViewable view) {
            if (AddIns.Contains(view))
                return AddInPanes[AddIns.IndexOf(view)].PaneTitle;
            else return "";
        }

        public void SetPaneTitleForAddIn(IViewable view, string title) {
            if (AddIns.Contains(view)) {
                // The title is written to the view, the combination, and the pane's Header and
                // Title, so every reader sees the same text.
                view.PaneTitle = title;
                AddInPanes[AddIns.IndexOf(view)].PaneTitle = title;
                if (AddInPanes[AddIns.IndexOf(view)].Pane != null) { 
                    ((HeaderedContentControl)AddInPanes[AddIns.IndexOf(view)].Pane).Header = title;
                    AddInPanes[AddIns.IndexOf(view)].Pane.Title = title ;
                }
                // A new representation is built from the new title and replaces the old one. The
                // old AddinRepresentation and its StackPanel then no longer resolve through
                // GetAddinForAddinRepresentation or GetAddinForStackPanel.
                AddInPanes[AddIns.IndexOf(view)].AddinRepresentation = BuildAddinUI.GetAddinSelectPanel(view.ViewType, view.PaneTitle, view.Guid);
            }
        }

        /// <summary>
        /// Gibt zu einem AddinRepresentation-Objekt das Addin zurück, so, wie in der AddinCombination angelegt.
        /// </summary>
        /// <param name="rep">Addin-Repräsentation im AddinCombinationSelectPanel der MainWindow, dessen Addin angefordert wurde</param>
        /// <returns>Repräsentiertes Addin</returns>
        public IViewable GetAddinForAddinRepresentation(AddinRepresentation rep) {
            if (AddinRepresentations.Contains(rep))
                return AddInPanes[AddinRepresentations.IndexOf(rep)].AddIn;
            else return null;
        }

        /// <summary>
        /// Gibt das Addin eines Addin-Repräsentanten, der sich am StackPanel befindet, zurück.
        /// </summary>
        /// <param name="pan">StackPanel des gesuchten AddinRepresentation</param>
        /// <returns>Addin des AddinRepresentation auf dem StackPanel</returns>
        public IViewable GetAddinForStackPanel(StackPanel pan) {
            // Matches the panel by reference and returns the first combination whose
            // representation holds it.
            foreach (AddInPaneCombination comb in AddInPanes)
                if (comb.AddinRepresentation.AddinPanel == pan)
                    return comb.AddIn;
            return null;
        }

        /// <summary>
        /// Gibt das StackPanel zurück, auf dem der Repräsentant des Addins liegt
        /// </summary>
        /// <param name="view">Addin, dessen StackPanel angefordert ist</param>
        /// <returns>Stackpanel, auf dem der Repräsentant des angeforderten Addins liegt</returns>
        public StackPanel GetStackPanelForAddIn(IViewable view) {
            if (AddIns.Contains(view))
                return AddInPanes[AddIns.IndexOf(view)].AddinRepresentation.AddinPanel;
            else return null;
        }

        /// <summary>
        /// Fügt zu der Kombination aller Add-Ins noch eine Kombination von Add-Ins zu
        /// </summary>
        /// <param name="toAdd">Kombination von Add-Ins, die zu dieser hinzugefügt werden soll</param>
        public void AddRange(AddInPaneCombinations toAdd) {
            // Adds the same combination objects, not copies, and does not check for duplicates. A
            // later change made through either collection shows in both.
            AddInPanes.AddRange(toAdd.AddInPanes);
        }
    }
}
