using System.Data;
using System.Linq;
using System.Xml.Linq;
using VELLENO.Dashboard.Structs.DataFilter;

namespace VELLENO.Dashboard.View
{
    /// <summary>
    /// Writes a filter add-in's filter: its Guid, the add-ins it applies to and its conditions,
    /// which DataFilterExtensions serializes.
    /// </summary>
    internal static class FilterPropertiesWriteXml
    {
        internal static XElement WriteFilterPropertiesToXML(FilterProperties props)
        {
            XElement result = new XElement("FilterProperties",
                new XElement("Guid", props.Guid),
                new XElement("ParticipatingAddins", props.ParticipatingAddins.Select(a =>
                    new XElement("Addin", new XElement("Guid", a.Guid), new XElement("Description", a.Description), new XElement("ViewType", a.ViewType)))),
                new XElement("Filter", props.Filter.GetXDocument<DataRow>().Root));
            if (props.FilterXML != null)
                result.Add(new XElement("FilterXML", props.FilterXML));
            return result;
        }
    }
}
