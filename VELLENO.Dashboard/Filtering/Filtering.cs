/*
 * Applies data filters from filter add-ins to the other add-ins of an AddInPaneCombinations and
 * gives filter add-ins a list of the add-ins that exist. Add-ins whose ViewType is DataFilter are
 * never targets. GetFilterAddins returns only those that also have non-null FilterProperties.
 * SetDataFilterForAddins ends by calling TakeParticipantsAsApplied on the filter, after every
 * add-in has been handled.
 */
using System;
using System.Collections.Generic;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Docking;
using VELLENO.Dashboard.Contracts.Viewable;
using VELLENO.Dashboard.Structs.AddinSelectUI;

namespace VELLENO.Dashboard.Filtering
{
    static class Filtering
    {
        /// <summary>
        /// Filter addins never receive filters. A participating view gets the filter added, or
        /// removed when removeFilter is set. With updateChangedAddinsOnly, only views whose state
        /// changed since the last call are updated. Views no longer participating lose the filter.
        /// </summary>
        internal static void SetDataFilterForAddins(Structs.DataFilter.FilterProperties filter, AddInPaneCombinations comb, bool removeFilter, bool updateChangedAddinsOnly)
        {
            foreach (IViewable iv in comb.AddIns)
            {
                if (iv.ViewType == ViewType.DataFilter)
                    continue;
                if (filter.IsAddinParticipating(iv.Guid))
                {
                    // Removal takes priority over updateChangedAddinsOnly: when removeFilter is
                    // true, every participating view loses the filter, whether or not its state
                    // changed.
                    if (removeFilter)
                        iv.RemoveDataFilter(filter);
                    else if (!updateChangedAddinsOnly || filter.HasAddinStateChanged(iv.Guid))
                        iv.AddDataFilter(filter);
                }
                else if (filter.IsAddinNotAnymoreParticipating(iv.Guid))
                {
                    iv.RemoveDataFilter(filter);
                }
            }
            // Called after the loop whatever removeFilter was, so the current participants are
            // marked as applied even on removal.
            filter.TakeParticipantsAsApplied();
        }
        internal static void UpdateParticipatingHashCodesWithPosition(AddInPaneCombinations comb)
        {
        }
        /// <summary>
        /// Gives each filter add-in its own freshly built list that describes every non-filter
        /// add-in in comb.AddIns order. With no filter add-ins, no list is built.
        /// </summary>
        internal static void UpdateAddinsForFiltering(AddInPaneCombinations comb)
        {
            List<AddinRepresentation> addins;
            foreach (IViewable iv in GetFilterAddins(comb))
            {
                // A new list is built for each filter add-in, so no two of them share one
                // instance.
                addins = new List<AddinRepresentation>( );
                foreach (IViewable iv2 in comb.AddIns)
                {
                    if (iv2.ViewType == ViewType.DataFilter)
                        continue;
                    addins.Add(BuildAddinUI.GetAddinSelectPanel(iv2.ViewType, iv2.PaneTitle, iv2.Guid));
                }
                iv.SetExistingAddins(addins);
            }
        }
        internal static List<IViewable> GetFilterAddins(AddInPaneCombinations comb)
        {
            var filterAddins = new List<IViewable>();
            foreach (IViewable iv in comb.AddIns)
                if (iv.ViewType == ViewType.DataFilter)
                    if (iv.FilterProperties != null)
                        filterAddins.Add(iv);
            return filterAddins;
        }
    }
}
