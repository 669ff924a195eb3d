using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Data;
using VELLENO.Dashboard.Structs.AddinSelectUI;

namespace VELLENO.Dashboard.Structs.DataFilter
{
    /// <summary>
    /// The filter of a filter add-in: its conditions and the add-ins it applies to. The participants
    /// at the last TakeParticipantsAsApplied are kept, so a change of participation can be told apart.
    /// </summary>
    public class FilterProperties
    {
        private List<Guid> formerParticipants = new List<Guid>();

        public Guid Guid { get; set; }
        public CompositeFilterDescriptorCollection Filter { get; set; }
        public string FilterXML { get; set; }

        /// <summary>
        /// The add-in lists are made on first use, so that a filter can be used where no WPF is.
        /// </summary>
        private List<AddinRepresentation> existingAddins, participatingAddins;
        public List<AddinRepresentation> ExistingAddins
        {
            get { return existingAddins ?? (existingAddins = new List<AddinRepresentation>()); }
            set { existingAddins = value; }
        }
        public List<AddinRepresentation> ParticipatingAddins
        {
            get { return participatingAddins ?? (participatingAddins = new List<AddinRepresentation>()); }
            set { participatingAddins = value; }
        }

        public FilterProperties()
        {
            Filter = new CompositeFilterDescriptorCollection();
        }

        /// <summary>
        /// Keeps the existing add-ins apart from the participating ones.
        /// </summary>
        public void UpdateExistingAddins()
        {
            ExistingAddins.RemoveAll(a => IsAddinParticipating(a.Guid));
        }

        /// <summary>
        /// Takes the current participants, once the filter was handed to them, as the state that
        /// later changes are measured against.
        /// </summary>
        public void TakeParticipantsAsApplied()
        {
            formerParticipants = ParticipatingAddins.Select(a => a.Guid).ToList();
        }

        public bool IsAddinParticipating(Guid guid)
        {
            return ParticipatingAddins.Any(a => a.Guid == guid);
        }

        public bool HasAddinStateChanged(Guid guid)
        {
            return IsAddinParticipating(guid) != formerParticipants.Contains(guid);
        }

        public bool IsAddinNotAnymoreParticipating(Guid guid)
        {
            return formerParticipants.Contains(guid) && !IsAddinParticipating(guid);
        }
    }
}
