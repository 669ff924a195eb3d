using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.AddinMenu;
using VELLENO.Dashboard.Contracts.Viewable;
using Telerik.Windows.Controls;
using System.Xml;
using System.Globalization;
using System.Threading;
using System.Linq;
using System.Xml.Linq;
using Telerik.Windows.Controls.Docking;
using System.Text;
using System.Windows.Documents;

namespace VELLENO.Dashboard.Docking
{
    class SaveLoadDocking
    {
        private RadDocking dockManager;
        private byte[] layoutBytes;

        private AddInPaneCombinations addInPaneCombinations;
        #region 'Constructors' and 'Destructors'

        /// <summary>
        /// Saves and loads the docking
        /// </summary>
        /// <param name="dockManager">Reference to the RadDocking component containing the panes</param>
        /// <param name="addInPaneCombinations">Reference to a place where all added <see cref="IViewable"/>'s and <see cref="RadPane"/>'s will be stored</param>
        public SaveLoadDocking(RadDocking dockManager, AddInPaneCombinations addInPaneCombinations)

        {
            this.addInPaneCombinations = addInPaneCombinations;
            this.dockManager = dockManager;
        }

        #endregion

        #region Properties

        public string initialLayoutXml
        {
            private get { return _initialLayoutXml; }
            set { _initialLayoutXml = value; }
        }
        public Action DockingLayoutChanged = () => { };

        #endregion

        bool amLoading = true;
        string _initialLayoutXml;
        bool IsXmlInFile = true;
        /// <summary>
        /// Loads an initial layout from a resource
        /// </summary>
        public void LoadInitialLayout()
        {
            // Any failure while reading the file, loading or assigning panes is shown, and
            // amLoading is still reset below so size and selection events are reported afterwards.
            if (initialLayoutXml != "")
            {
                amLoading = true;
                // The value is used as a file path for the reader; pane matching and group
                // preparation still run when IsXmlInFile is false.
                dockManager.AttachDefaultSaveLoadLayoutHelper();
                try
                {
                    if (IsXmlInFile)
                        using (StreamReader s = new StreamReader(initialLayoutXml, System.Text.Encoding.Default))
                        {
                            dockManager.LoadLayout(s.BaseStream);
                        }
                    //Panes müssen hier im SplitContainer zugeordnet werden
                    AssignThePanesAfterLoading();
                    PreparePaneGroups(dockManager);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.GetType().ToString() + "\n\n" + ex.Message);
                }


                amLoading = false;
            }
        }

        /// <summary>
        /// Walks nested ItemsControls recursively. Handlers are added on every call, so preparing
        /// the same groups twice subscribes them twice.
        /// </summary>
        private void PreparePaneGroups(ItemsControl coll)
        {
            foreach (Object obj in coll.Items)
            {
                if (obj is ItemsControl)
                {
                    if (obj is RadPaneGroup)
                    {
                        (obj as RadPaneGroup).SizeChanged += new SizeChangedEventHandler(Container_SizeChanged);
                        (obj as RadPaneGroup).SelectionChanged += new Telerik.Windows.Controls.RadSelectionChangedEventHandler(PaneSelectionChanged);
                    }
                    PreparePaneGroups(obj as ItemsControl);

                }
            }
        }

        /// <summary>
        /// Saves the current layout, removes any uninstantiated floating windows and returns an XElement containing the layout
        /// </summary>
        /// <param name="removeFloatingPanes">Removes an uninstantiated floating window if it exists</param>
        /// <returns>Layout in an XElement</returns>
        public XElement SaveDocking(bool removeFloatingPanes)
        {
            using (MemoryStream layoutStream = SaveDockingStream(removeFloatingPanes))
            {
                // The culture is pinned to en-us while the layout XML is read, the same culture
                // used when it was written.
                CultureInfo backupCI = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");
                XElement XmlLayout = XElement.Load(XmlReader.Create(layoutStream));
                Thread.CurrentThread.CurrentCulture = backupCI;
                return XmlLayout;
            }

        }
        /// <summary>
        /// Saves the current Layout in a MemoryStream, removes any already open floating windows, flags the panes with the order they have and returns a stream with the layout
        /// </summary>
        /// <param name="removeFloatingPanes">Removes an uninstantiated floating window if it exists</param>
        /// <returns>Layout in an MemoryStream</returns>
        public MemoryStream SaveDockingStream(bool removeFloatingPanes)
        {
            if (removeFloatingPanes)
            {
                // The panes are copied into a fixed list first, so the loop below does not depend
                // on dockManager.Panes staying unchanged while add-ins are hidden.
                List<RadPane> panes = new List<RadPane>();
                foreach (RadPane pane in dockManager.Panes)
                {
                    panes.Add(pane);
                }
                foreach (RadPane currentPane in panes)
                {
                    //If floating or in ToolWindow
                    if (currentPane.IsFloating || (currentPane.PaneGroup.IsInToolWindow))
                        //Might contain an Addin
                        if (addInPaneCombinations.Panes.Contains(currentPane))
                        {
                            //Is an addin Pane in floating state or in a self created Toolwindow
                            IViewable addIn = addInPaneCombinations.GetAddInForPane(currentPane);
                            if (addIn != null)
                            {
                                // Floating add-in panes and add-in panes in a tool window are
                                // hidden before saving.
                                addIn.Sichtbar = false;
                            }
                        }
                }
            }
            // One pass removes only containers that were already empty. A parent whose only child
            // was removed becomes empty and is caught by the second pass.
            CleanupContainers(dockManager);
            CleanupContainers(dockManager);

            foreach (RadPane pane in dockManager.Panes)
            {
                //Set tags of panes, which are flags to the position of it serve as a primary key to be able to load the layout without a functioning XML
                // The hash code serves as the pane's key. It is written both as the serialization
                // tag and into the add-in's Position, so AssignThePanesAfterLoading can pair them
                // again. For example, hash 46104728 gives tag "46104728" and Position 46104728.
                int hash = pane.GetHashCode();

                RadDocking.SetSerializationTag(pane, hash.ToString());
                if (addInPaneCombinations.Panes.Contains(pane))
                {
                    IViewable addIn = addInPaneCombinations.GetAddInForPane(pane);
                    if (addIn != null)
                        addIn.Position = hash;
                }
            }
            MemoryStream layoutStream = new MemoryStream();
            CultureInfo backupCI = Thread.CurrentThread.CurrentCulture;
            // en-us keeps the number formatting in the saved XML independent of the user's
            // culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");
            dockManager.AttachDefaultSaveLoadLayoutHelper();
            dockManager.SaveLayout(layoutStream);
            Thread.CurrentThread.CurrentCulture = backupCI;
            // The stream is rewound so callers read the layout from the start. SaveDocking and
            // WoodenHammerMethod rely on this.
            layoutStream.Position = 0;
            return layoutStream;
        }

        public void AssignThePanesAfterLoading()
        {
            foreach (IViewable view in addInPaneCombinations.AddIns)
            {
                foreach (RadPane pane in dockManager.Panes)
                {
                    // An add-in matches a pane whose tag or header equals its Position as text.
                    // The break gives each add-in at most one pane. Unmatched add-ins get no pane,
                    // and their menu entry is left unchanged.
                    long pos = view.Position;
                    //Find the right pane for the addin (by serializationhash saved in <paneTitle>)
                    if (RadDocking.GetSerializationTag(pane) == pos.ToString() || pos.ToString().Equals((pane).Header))
                    {
                        InsertAddinIntoPane(view, pane);
                        Update.SetContextMenuChecked(view, true, "Sichtbar", addInPaneCombinations);
                        break;
                    }
                }
            }
        }

        public void InsertAddinIntoPane(IViewable view, RadPane pane)
        {
            Helpers.SetPaneProperties(pane);
            // Assigning the content moves the add-in's panel into this pane. The pair is then
            // recorded so later lookups by pane find the add-in.
            pane.Content = view.AddInPanel;
            pane.Header = view.PaneTitle;
            pane.Title = view.PaneTitle;
            addInPaneCombinations.SetPaneForAddIn(view, pane);
        }

        public void TakeSnapshot()
        {
            using (MemoryStream savedLayout = SaveDockingStream(false))
            {
                CultureInfo backupCI = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-us");
                dockManager.SaveLayout(savedLayout);
                layoutBytes = savedLayout.ToArray();
                Thread.CurrentThread.CurrentCulture = backupCI;
            }
        }

        public void ReloadSnapshot()
        {
            // TakeSnapshot must have run first; with layoutBytes null the MemoryStream constructor
            // throws ArgumentNullException.
            using (MemoryStream s = new MemoryStream(layoutBytes))
            {
                dockManager.LoadLayout(s);
            }
            AssignThePanesAfterLoading();
        }

        #region Helpers

        private void CleanupContainers(ItemsControl coll)
        {
            // Empty children are collected first, because removing from Items while enumerating it
            // would throw.
            List<ItemsControl> listToRemove = new List<ItemsControl>();

            foreach (Object obj in coll.Items)
            {
                if (obj is ItemsControl)
                {
                    if ((obj as ItemsControl).Items.Count == 0)
                        listToRemove.Add(obj as ItemsControl);
                    else
                        CleanupContainers(obj as ItemsControl);
                }
            }

            foreach (ItemsControl item in listToRemove)
                coll.Items.Remove(item);
        }

        private void ClearDocking()
        {
            List<RadPane> panesToDelete = new List<RadPane>();
            panesToDelete.AddRange(dockManager.Panes);
            foreach (RadPane pane in panesToDelete)
            {
                // Content is cleared so the add-in panels are detached and can be placed in new
                // panes, since a WPF element has only one logical parent.
                pane.RemoveFromParent();
                pane.Content = null;
            }
            CleanupContainers(dockManager);
            CleanupContainers(dockManager);
        }

        #endregion

        #region Testing
        public void WoodenHammerMethod()
        {
            using (MemoryStream s = SaveDockingStream(false))
            {
                dockManager.LoadLayout(s);
            }
        }
        #endregion


        #region Events Handler

        public void Container_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (sender is RadPaneGroup)
                if ((sender as RadPaneGroup).Parent is RadSplitContainer)
                    if (!amLoading)
                        if (e.PreviousSize.Width != 0 && e.PreviousSize.Height != 0)

                            DockingLayoutChanged();
        }

        private void PaneSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (sender is RadPaneGroup)
            {
                // Activation is forwarded only after loading, and only for panes that belong to an
                // add-in.
                if ((sender as RadPaneGroup).SelectedPane != null)
                    if (!amLoading)
                    {
                        IViewable currentAddIn = addInPaneCombinations.GetAddInForPane((sender as RadPaneGroup).SelectedPane);
                        if (currentAddIn != null)
                            currentAddIn.OnActivated();

                    }
            }

        }

        #endregion

    }
}
