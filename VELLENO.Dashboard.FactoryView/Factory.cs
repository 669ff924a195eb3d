/*
 * Builds dashboard views as IViewable objects, either from an XML element or without one, by
 * passing the addin description, global connection info, edition, select parameters and
 * translation support straight to the View constructor. The class holds no state, so calls need no
 * particular order.
 */
using VELLENO.Dashboard.Contracts.Viewable;
using VELLENO.Dashboard.Structs.AddinType;
using System;
using System.Xml.Linq;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Structs.DataFilter;
using VELLENO.Dashboard.Structs.Editions;
using VELLENO.Dashboard.View;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.FactoryView
{
    public static class Factory
    {
        /// <summary>
        /// Constructs a view from its XML description; any exception the View constructor throws,
        /// including a FormatException, reaches the caller.
        /// </summary>
        public static IViewable CreateView(XElement xmlElement, AddinAssemblyDescription addin,
            ConnectionInfo globalConnectionInfo, Edition edition, VellenoWareSelectParameters vellenoWareSelectParameters,
            TranslationSupport translationSupport)
        {
            try
            {
                return new View.View(xmlElement, addin, globalConnectionInfo, edition, vellenoWareSelectParameters, translationSupport);
            }
            catch (FormatException e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Constructs a view without an XML element, taking the same remaining arguments as the
        /// overload above.
        /// </summary>
        public static IViewable CreateView(AddinAssemblyDescription addin, ConnectionInfo globalConnectionInfo, Edition edition,
            VellenoWareSelectParameters vellenoWareSelectParameters, TranslationSupport translationSupport)
        {
            return new View.View(addin, globalConnectionInfo, edition, vellenoWareSelectParameters, translationSupport);
        }
    }
}
