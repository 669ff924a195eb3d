using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Data;
using VELLENO.Dashboard.Structs.AddinSelectUI;

namespace VELLENO.Dashboard.Structs.DataFilter
{
    /// <summary>
    /// The filter of a filter add-in: its conditions and the add-ins it applies to. The participants
    /// at the last UpdateExistingAddins are kept, so a change of participation can be told apart.
    /// </summary>
    public class FilterProperties
    {
        private List<Guid> formerParticipants = new List<Guid>();

        public Guid Guid { get; set; }
        public CompositeFilterDescriptorCollection Filter { get; set; }
        public string FilterXML { get; set; }
        public List<AddinRepresentation> ExistingAddins { get; set; }
        public List<AddinRepresentation> ParticipatingAddins { get; set; }

        public FilterProperties()
        {
            Filter = new CompositeFilterDescriptorCollection();
            ExistingAddins = new List<AddinRepresentation>();
            ParticipatingAddins = new List<AddinRepresentation>();
        }

        /// <summary>
        /// Takes the current participants as the state that later changes are measured against.
        /// </summary>
        public void UpdateExistingAddins()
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
