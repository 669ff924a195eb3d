/*
 * Converts Telerik filter descriptor trees to XML and back, and turns them into predicates over
 * ordinary objects. GetXElement and GetIFilterDescriptor walk the tree recursively, writing and
 * reading each node's CLR type and assembly name so that the reader can recreate it by reflection
 * from the assemblies loaded in the current AppDomain. SetFilterDescriptors loads a saved document
 * into a RadDataFilter, and GetFilter, MatchesFilter and Filter build a compiled expression from
 * the collection to test items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using System.Reflection;
using Telerik.Windows.Data;
using Telerik.Windows.Controls;

namespace VELLENO.Dashboard.Structs.DataFilter
{
    public static class DataFilterExtensions
    {
        /// <summary>
        /// Serializes a filter to a XDocument
        /// </summary>
        public static XDocument GetXDocument<T>(this CompositeFilterDescriptorCollection collection)
        {
            // The Type and TypeAssembly elements record T, but GetFilterDescriptorCollection reads
            // only the FilterDescriptor element, so they play no part when loading.
            return new XDocument(new XDeclaration("1.0", null, null),
                                 new XElement("FilterDescriptors",
                                               new XElement("Type", typeof(T).FullName),
                                               new XElement("TypeAssembly", typeof(T).Assembly.GetName().Name),
                                                GetXElement(collection)));
        }

        /// <summary>
        /// Serializes a prefilter and all his FilterDescriptors to XElements
        /// </summary>
        public static XElement GetXElement(this IFilterDescriptor filter)
        {
            // The full type name plus the assembly's simple name is what GetIFilterDescriptor
            // needs to find and instantiate the type again.
            XElement result = new XElement("FilterDescriptor", new XAttribute("FilterType", filter.GetType().FullName), new XAttribute("FilterTypeAssembly", filter.GetType().Assembly.GetName().Name));

            // An exact type comparison: only plain FilterDescriptor takes this branch; derived
            // types go on to the composite check or the NotSupportedException.
            if (filter.GetType() == typeof(FilterDescriptor))
            {
                FilterDescriptor currentFilter = (FilterDescriptor)filter;
                // A descriptor whose value was never set is dropped by returning null; a parent
                // composite removes such nulls with the Where below.
                if (currentFilter.Value == FilterDescriptor.UnsetValue)
                    return null;

                result.Add(new XElement("IsCaseSensitive", currentFilter.IsCaseSensitive));
                result.Add(new XElement("Member", currentFilter.Member));
                result.Add(new XElement("MemberType", currentFilter.MemberType.FullName));
                result.Add(new XElement("MemberTypeAssembly", currentFilter.MemberType.Assembly.GetName().Name));
                result.Add(new XElement("Operator", currentFilter.Operator));
                // The value is stored as text via Convert.ToString, so a null value becomes an
                // empty string, which the reader skips; the member type is saved so the text can
                // be converted back.
                result.Add(new XElement("Value", Convert.ToString(currentFilter.Value)));
            }
            else if (typeof(ICompositeFilterDescriptor).IsAssignableFrom(filter.GetType()))
            {
                ICompositeFilterDescriptor currentFilter = (ICompositeFilterDescriptor)filter;
                // Enum values are written by their names, which GetIFilterDescriptor parses
                // case-sensitively.
                result.Add(new XElement("LogicalOperator", currentFilter.LogicalOperator));
                result.Add(new XElement("FilterDescriptors",
                                           currentFilter.FilterDescriptors.Select(f => f.GetXElement())
                                        .Where(i => i != null)));

            }
            else
                throw new NotSupportedException();
            return result;
        }

        /// <summary>
        /// Deserializes a Filtercollection from a XDocument
        /// </summary>
        public static CompositeFilterDescriptorCollection GetFilterDescriptorCollection(this XDocument document)
        {
            // A null document, an empty one, or one with a different root yields an empty
            // collection instead of an error.
            if (document == null || document.Root == null || document.Root.Name != "FilterDescriptors")
                return new CompositeFilterDescriptorCollection();

            // The first FilterDescriptor element under the root must describe a
            // CompositeFilterDescriptorCollection, as GetXDocument writes it; otherwise the cast
            // fails.
            return (CompositeFilterDescriptorCollection)document.Root.Element("FilterDescriptor").GetIFilterDescriptor();
        }
        
        /// <summary>
        /// Deserializes a filter from a XElement
        /// </summary>
        public static IFilterDescriptor GetIFilterDescriptor(this XElement element)
        {
            if (element.Name != "FilterDescriptor")
                return null;

            // First throws if no loaded assembly has this simple name, so the assemblies holding
            // the filter types must already be loaded; the type also needs a public parameterless
            // constructor for Activator.CreateInstance.
            var filtAssem = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == element.Attribute("FilterTypeAssembly").Value);
            Type filterType = filtAssem.GetType(element.Attribute("FilterType").Value);
            IFilterDescriptor desc = (IFilterDescriptor)Activator.CreateInstance(filterType);

            if (desc is FilterDescriptor)
            {
                FilterDescriptor fd = (FilterDescriptor)desc;
                fd.IsCaseSensitive = bool.Parse(element.Element("IsCaseSensitive").Value);
                fd.Member = element.Element("Member").Value;
                Assembly memAssem = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == element.Element("MemberTypeAssembly").Value);
                fd.MemberType = memAssem.GetType(element.Element("MemberType").Value);
                fd.Operator = (FilterOperator)Enum.Parse(typeof(FilterOperator), element.Element("Operator").Value, false);
                string value = element.Element("Value").Value;
                if (!String.IsNullOrEmpty(value))
                {
                    // The member type's TypeConverter turns the stored text back into a typed
                    // value, e.g. "42" into an Int32 for an int member; an empty string leaves
                    // Value as the new descriptor holds it.
                    TypeConverter converter = TypeDescriptor.GetConverter(fd.MemberType);
                    fd.Value = converter.ConvertFromString(value);
                }
            }
            else if (desc is ICompositeFilterDescriptor)
            {
                ICompositeFilterDescriptor fd = (ICompositeFilterDescriptor)desc;
                fd.LogicalOperator = (FilterCompositionLogicalOperator)Enum.Parse(typeof(FilterCompositionLogicalOperator), element.Element("LogicalOperator").Value, false);
                // Children are rebuilt recursively in document order, mirroring the nesting
                // written by GetXElement.
                fd.FilterDescriptors.AddRange(element.Element("FilterDescriptors").Elements("FilterDescriptor").Select(x => x.GetIFilterDescriptor()));
            }
            return desc;
        }

		/// <summary>
		/// Imports a serialized filter (XDocument) to a radDataFilter
		/// </summary>
        public static void SetFilterDescriptors(this RadDataFilter radDataFilter, XDocument document)
        {
            var filters = document.GetFilterDescriptorCollection();

            // Clearing and copying LogicalOperator are both needed because AddRange only appends
            // children; without them old filters and the previous and/or mode would remain.
            radDataFilter.FilterDescriptors.Clear();
            radDataFilter.FilterDescriptors.LogicalOperator = filters.LogicalOperator;
            radDataFilter.FilterDescriptors.AddRange(filters);
        }

        /// <summary>
        /// Creates a lambda (predicate) for a specific type from a FilterDescriptors explressiontree
        /// </summary>
        public static Func<T, bool> GetFilter<T>(this CompositeFilterDescriptorCollection filterDescriptor)
        {
            ParameterExpression parameter = Expression.Parameter(typeof(T), "dummy");

            // CreateFilterExpression combines all descriptors into one expression on parameter; an
            // empty or all-invalid collection yields a constant instead.
            Expression body = filterDescriptor.CreateFilterExpression(parameter);
            if (body is ConstantExpression)
                return s => true; //There was no valid filter descriptor

            // Each call builds and compiles a new delegate, which is comparatively costly, so that
            // cost is paid on every call.
            return Expression.Lambda<Func<T, bool>>(body, parameter).Compile();
        }

        /// <summary>
        /// Returns true if the given item matches the filter.
        /// </summary>
        public static bool MatchesFilter<T>(this T item, CompositeFilterDescriptorCollection filterDescriptor)
        {
            var filter = GetFilter<T>(filterDescriptor);
            try
            {
                // Any exception during evaluation, e.g. a null member on the item, counts as no
                // match.
                return filter(item);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
		/// Returns all items in the enumeration which matches the filter.
        /// </summary>
        public static IEnumerable<T> Filter<T>(this IEnumerable<T> items, CompositeFilterDescriptorCollection filterDescriptor)
        {
            // An empty collection returns the input sequence itself, unfiltered.
            if (filterDescriptor.Count == 0)
                return items;

            var filter = GetFilter<T>(filterDescriptor); 
            // Each item goes through MatchesFilter, which compiles the predicate again per item
            // and drops items whose evaluation throws; Where is deferred, so this runs only when
            // the result is enumerated.
            return items.Where(i => i.MatchesFilter(filterDescriptor));
        }
    }
}
