/*
 * Turns a FilterProperties element back into an object: the Guid, the conditions through
 * GetFilterDescriptorCollection, the optional raw FilterXML and the participating add-ins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.AddinSelectUI;
using VELLENO.Dashboard.Structs.DataFilter;

namespace VELLENO.Dashboard.View
{
    /// <summary>
    /// Reads what FilterPropertiesWriteXml writes. The participating add-ins come back without their
    /// panels: the filter add-in takes those from the existing add-ins by Guid.
    /// </summary>
    internal static class FilterPropertiesReadXml
    {
        internal static FilterProperties ReadXmlToFilterProperties(XElement element)
        {
            FilterProperties props = new FilterProperties();
            Guid guid;
            // An absent or unparsable Guid keeps the constructor's value. The add-in list is
            // likewise assigned only when at least one Addin element exists.
            if (element.Element("Guid") != null && Guid.TryParse(element.Element("Guid").Value, out guid))
                props.Guid = guid;
            if (element.Element("Filter") != null)
                props.Filter = new XDocument(element.Element("Filter").Elements().FirstOrDefault()).GetFilterDescriptorCollection();
            props.FilterXML = (string)element.Element("FilterXML");
            List<XElement> addins = element.Elements("ParticipatingAddins").Elements("Addin").ToList();
            if (addins.Count > 0)
                props.ParticipatingAddins = ReadAddins(addins);
            return props;
        }

        private static List<AddinRepresentation> ReadAddins(List<XElement> addins)
        {
            // Each add-in is parsed strictly, unlike the top-level Guid. A missing element, a
            // malformed Guid or an unknown ViewType name throws. ViewType is read by enum name.
            return addins.Select(a => new AddinRepresentation(null, (string)a.Element("Description"), new Guid(a.Element("Guid").Value), null,
                (ViewType)Enum.Parse(typeof(ViewType), a.Element("ViewType").Value))).ToList();
        }
    }
}
