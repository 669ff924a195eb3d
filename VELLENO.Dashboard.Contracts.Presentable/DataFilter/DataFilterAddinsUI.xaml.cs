/*
 * Shows two list boxes and lets the user move addins between them. AllExistingAddins shows
 * filterProps.ExistingAddins and SelectedAddins shows ParticipatingAddins. The add and remove
 * buttons move the selected entry's AddinRepresentation from one list to the other in the shared
 * FilterProperties and rebuild both boxes from those lists. They then call FilterChangedData,
 * followed by FilterPropertiesChangedData. A box entry is traced back to its representation by
 * comparing the shown StackPanel by reference with each AddinPanel. The amLoading flag stays
 * raised during every rebuild, so the selection and visual-change handlers ignore events that the
 * rebuild itself raises.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Structs.AddinSelectUI;
using VELLENO.Dashboard.Structs.DataFilter;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;
using Telerik.Windows.Controls;
using ListBox = System.Windows.Controls.ListBox;

namespace VELLENO.Dashboard.Contracts.Presentable.DataFilter
{
    /// <summary>
    /// Interaktionslogik fuer DataFilterAddinsUI.xaml
    /// </summary>
    public partial class DataFilterAddinsUI : UserControl
    {
        #region Fields

        /// <summary>
        /// The callbacks start as empty delegates, so they can be invoked without a null check when
        /// nothing has subscribed.
        /// </summary>
        public Action FilterChangedData = delegate { };
        public Action<DataFilterChangedEventArgs> FilterPropertiesChangedData = delegate {};
        public Action FilterPropertiesChangedVisual = delegate { };
        private FilterProperties filterProps;
        /// <summary>
        /// Starts as true so that events raised while the constructor builds the control are
        /// ignored.
        /// </summary>
        public bool amLoading = true;

        #endregion

        #region ctor

        public DataFilterAddinsUI(FilterProperties props, TranslationSupport ts, PresentableSection sec)
        {
            // This must run first, because the named boxes and buttons used below are created
            // here.
            InitializeComponent();

            filterProps = props;
            FillFilterUIFromProperties(true);
            SetLabels(ts,sec);
            amLoading = false;
        }

        #endregion

        #region public 

        /// <summary>
        /// Swaps in a new FilterProperties instance. Later add and remove clicks change this
        /// instance's lists in place.
        /// </summary>
        public void SetExistingAddins(FilterProperties props)
        {
            amLoading = true;
            filterProps = props;
            FillFilterUIFromProperties(true);
            amLoading = false;
        }

        internal void FillPropertiesFromFilterUI()
        {
            // Takes the list from ItemsSource when it was set elsewhere. GenerateItems fills Items
            // directly from ParticipatingAddins, which then already holds the list shown.
            filterProps.ParticipatingAddins = (System.Collections.Generic.List<AddinRepresentation>)SelectedAddins.ItemsSource ?? filterProps.ParticipatingAddins;
        }

        internal void FillFilterUIFromProperties(bool existingFirst)
        {
            amLoading = true;
            // Whichever box the moved entry came from is cleared first, which detaches its panel
            // before it is added to the other box. Without this order, adding a panel that still
            // has a parent would fail. Add passes true and remove passes false.
            if (existingFirst)
            {
                // generate Items
                GenerateItems(AllExistingAddins, filterProps.ExistingAddins);
                GenerateItems(SelectedAddins, filterProps.ParticipatingAddins);
            }
            else
            {
                // generate Items
                GenerateItems(SelectedAddins, filterProps.ParticipatingAddins);
                GenerateItems(AllExistingAddins, filterProps.ExistingAddins);
            }
            amLoading = false;
        }

        /// <summary>
        /// Clears the box, then adds each representation's AddinPanel as the item itself.
        /// Representations whose panel is null are skipped, so the box can hold fewer items than
        /// the list. A null box is tolerated and nothing is added.
        /// </summary>
        private void GenerateItems(ListBox box, System.Collections.Generic.List<AddinRepresentation> items)
        {
            if (box != null)
            {
                box.Items.Clear();
            }
            foreach (AddinRepresentation ar in items)
            {
                try
                {
                    if (box != null && ar.AddinPanel != null)
                    {
                        box.Items.Add(ar.AddinPanel);
                    }
                }
                catch (NotFiniteNumberException)
                {
                }
            }

        }

        #endregion

        #region private

        #region maintenance of selected ones
        /// <summary>
        /// Selecting in one box clears the other box's selection, so only one box is selected at a
        /// time. Clearing the other box raises its handler with SelectedIndex -1, which does
        /// nothing, so the two handlers do not loop.
        /// </summary>
        private void LeftBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!amLoading && ((ListBox)sender).SelectedIndex > -1)
            {
                SelectedAddins.SelectedItem = null;
            }
        }

        private void RightBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!amLoading && ((ListBox)sender).SelectedIndex > -1)
            {
                AllExistingAddins.SelectedItem = null;
            }
        }
        #endregion

        #region left right pushing
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // For example, selecting the second entry of AllExistingAddins and clicking add
            // appends that representation to the end of ParticipatingAddins and removes it from
            // ExistingAddins.
            if (AllExistingAddins.SelectedIndex > -1)
            {
                AddinRepresentation arp = GetAddinRepresentationForStackPanel((StackPanel)AllExistingAddins.SelectedItem, true);
                if (arp != null)
                {
                    filterProps.ParticipatingAddins.Add(arp);
                    filterProps.ExistingAddins.Remove(arp);
                    FillFilterUIFromProperties(true);

                    // order is important
                    FilterChangedData();
                    FilterPropertiesChangedData(new DataFilterChangedEventArgs(filterProps));
                }
            }
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedAddins.SelectedIndex > -1)
            {
                // SelectedItem is cast to StackPanel because GenerateItems fills the boxes with
                // the AddinPanel objects themselves.
                AddinRepresentation arp = GetAddinRepresentationForStackPanel((StackPanel)SelectedAddins.SelectedItem, false);
                if (arp != null)
                {
                    filterProps.ParticipatingAddins.Remove(arp);
                    filterProps.ExistingAddins.Add(arp);
                    FillFilterUIFromProperties(false);

                    // order is important
                    FilterChangedData();
                    FilterPropertiesChangedData(new DataFilterChangedEventArgs(filterProps));
                }
            }
        }

        /// <summary>
        /// Looks only in the list that the panel's box was built from. Returns null when no panel
        /// matches, and the click handlers then do nothing.
        /// </summary>
        private AddinRepresentation GetAddinRepresentationForStackPanel(StackPanel pan, bool fromExisting)
        {
            System.Collections.Generic.List<AddinRepresentation> list = fromExisting ? filterProps.ExistingAddins : filterProps.ParticipatingAddins;
            foreach (AddinRepresentation ap in list)
            {
                if (ap.AddinPanel == pan)
                {
                    return ap;
                }
            }
            return null;
        }
        #endregion

        #region leisten

        private void IsBindEnabled(bool canBind)
        {
            btnAdd.IsEnabled = canBind;
        }

        private void IsUnBindEnabled(bool canUnBind)
        {
            btnRemove.IsEnabled = canUnBind;
        }
        #endregion

        #region change handler
        /// <summary>
        /// Passes visual changes on only when they come from the user and not from a rebuild.
        /// </summary>
        private void ChangedHandlerVisual(object sender, RoutedEventArgs e)
        {
            if (!amLoading)
            {
                FilterPropertiesChangedVisual();
            }
        }

        private void ChangedHandlerData(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Each text is looked up by the section name together with a key from sec.Keys.DataFilter.
        /// </summary>
        private void SetLabels(TranslationSupport ts, PresentableSection sec)
        {
            btnAdd.Content = ts.Get(sec.SectionName, sec.Keys.DataFilter.ButtonAdd);
            btnRemove.Content = ts.Get(sec.SectionName, sec.Keys.DataFilter.ButtonRemove);

            txtExisting.Text = ts.Get(sec.SectionName, sec.Keys.DataFilter.ExistingAddins);
            txtParticipating.Text = ts.Get(sec.SectionName, sec.Keys.DataFilter.ParticipatingAddins);
        }
        #endregion
    }
}
