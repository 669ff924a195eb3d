/*
 * Shows the available add-in types as panels in a list box, sorted by description, and adds the
 * selected one to the dashboard when an item is double-clicked. The constructor builds one panel
 * per add-in description and then fills the list. amLoading keeps ValueChanged from setting
 * IsDirty while that happens, so only later changes count. buttonSave_Click looks up the
 * representation of the selected panel and hands its view type to the Settings window.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media;
using System.Linq;
using VELLENO.Dashboard.Structs.Chart;
using VELLENO.Dashboard.Structs.Design;
using VELLENO.Dashboard.Structs.AddinSelectUI;
using VELLENO.Dashboard.Docking;
using VELLENO.Dashboard.Structs.AddinType;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Windows;
using System;

namespace VELLENO.Dashboard
{
    /// <summary>
    /// Interaktionslogik für ViewSelection.xaml
    /// </summary>
    public partial class ViewSelection : SettingsUC
    {
        private Settings settingswin;

        List<AddinRepresentation> addinTypes = new List<AddinRepresentation>();

        #region state variables
        /// <summary>
        /// True while the list is being built. This keeps change events raised during construction
        /// or rebuilding from marking the view dirty.
        /// </summary>
        bool amLoading = true;
        bool IsDirty
        {
            get
            {
                return isDirty;
            }
            set
            {
                // Setting true enables the save button. Setting false leaves the button's state
                // unchanged.
                if (value) this.btnSave.IsEnabled = value;

                isDirty = value;
            }

        } bool isDirty = false;
        #endregion

        public ViewSelection(Settings settingswin, List<AddinAssemblyDescription> addinTypes,
            AddInPaneCombinations addins)
        {
            InitializeComponent();
            this.settingswin = settingswin;

            foreach (AddinAssemblyDescription aad in addinTypes)
                this.addinTypes.Add(BuildAddinUI.GetAddinSelectPanel(aad.ViewType, aad.Description, Guid.NewGuid()));

            UpdateChoosableAddins(addins);

            amLoading = false;
        }

        public void UpdateChoosableAddins(AddInPaneCombinations addins)
        {
            BuildAddinList();
        }

        private void BuildAddinList()
        {
            amLoading = true;

            // Alle ownerUC zurücksetzen, damit sie wiederverwendbar werden
            foreach (object item in listBoxAddIns.Items)
            {
                // The same panel objects are placed into new items below. A WPF element can have
                // only one parent, so the old items must release them first.
                if (item is ListBoxItem)
                    (item as ListBoxItem).Content = null;
            }
            listBoxAddIns.Items.Clear();


            // OrderBy is stable, so add-ins with equal descriptions keep the order of the
            // addinTypes list.
            foreach (AddinRepresentation ar in addinTypes.OrderBy(a => a.Description))
            {
                ListBoxItem lbi = new ListBoxItem();
                lbi.Content = ar.AddinPanel;
       
                // Double-clicking an item runs the same handler as the save button.
                lbi.MouseDoubleClick += buttonSave_Click;                                    
                listBoxAddIns.Items.Add(lbi);
            }

            amLoading = false;

        }
        #region event handlers
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens until ValueChanged has set IsDirty after loading.
            if (IsDirty)
            {
                if (listBoxAddIns.SelectedItem != null)
                {
                    if (((ListBoxItem)listBoxAddIns.SelectedItem).Content is StackPanel)
                    {
                        StackPanel sp = ((ListBoxItem)listBoxAddIns.SelectedItem).Content as StackPanel;
                        // Matches by reference, because the list item's content is the panel
                        // object itself; the first match wins.
                        foreach (AddinRepresentation ar in this.addinTypes)
                                if (ar.AddinPanel == sp)                                
                                {
                                    settingswin.newViewType = ar.ViewType;
                                    settingswin.AddAddIn(ar.ViewType);
                                    break;
                                }
                    }
                        
                }

            }

            
          
        }

        #endregion

        #region updates
        /// <summary>
        /// Empty, because the chosen add-in is handed to settingswin directly in buttonSave_Click.
        /// </summary>
        public override void SaveUserChanges() { }

        #endregion

        private void ValueChanged(object sender, EventArgs e)
        {
            if (!amLoading)
                IsDirty = true;
        }

        public override void UpdateBackgroundColor(StyleSettings.TelerikTheme theme)
        {
            // Creates a new brush from the theme's color on each call.
            this.MainGrid.Background = new SolidColorBrush(BackgroundColorsForThemes.GetColor(theme));

        }

      
 
        

       
    }
}
