/*
 * Builds a dashboard add-in by loading its assembly from a file path and creating the named type
 * through reflection. The new object gets the edition, connections and selection parameters first,
 * then has its settings version-checked, validated and saved. Afterwards it is made to carry a
 * "Guid" setting. Any failure during these steps is shown to the user in a message box and yields
 * null instead of an add-in.
 */
using System;
using System.Windows;
using VELLENO.Dashboard.Structs.AddinType;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.Contracts.Presentable;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Reflection;
using VELLENO.Dashboard.Structs.Editions;
using VELLENO.Dashboard.Structs.DataFilter;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.FactoryPresentable
{
    public static class Factory
    {
        public static IPresentable CreateDashboardPresentable(AddinAssemblyDescription addin, Dictionary<string, XElement> settings, ConnectionInfo globalConnect, ConnectionInfo addinConnect, Edition edition, VellenoWareSelectParameters vellenoWareSelectParameters, TranslationSupport translationSupport)
        {
            IPresentable helpAddinView = null;

            if (addin != null)
            {
                try
                {
                    var assembly = Assembly.LoadFile(addin.AssemblyPath);
                    // The type name matches case-insensitively, and the type needs a public
                    // constructor that accepts the translation support object as its only
                    // argument; if the created object is not an IPresentable, the cast throws and
                    // the catch below handles it.
                    helpAddinView = (IPresentable)assembly.CreateInstance(addin.TypeName, ignoreCase: true, bindingAttr: BindingFlags.Public | BindingFlags.CreateInstance | BindingFlags.Instance, binder: null, args: new[] { translationSupport }, culture: null, activationAttributes: null);
                    if (helpAddinView != null)
                    {
                        // set settings
                        if (edition == Edition.Professional)
                        {
                            // In the Professional edition the add-in connection is ignored and the
                            // global connection is passed in both slots.
                            helpAddinView.SetBasics(edition, globalConnect, globalConnect, vellenoWareSelectParameters);
                        }
                        else
                        {
                            helpAddinView.SetBasics(edition, globalConnect, addinConnect, vellenoWareSelectParameters);
                        }

                        // Settings passed in by the caller take precedence; the add-in's own
                        // Settings are used only when the dictionary is empty.
                        if (settings.Count > 0)
                        {
                            // check version, then validate 
                            helpAddinView.CheckVersion(settings);
                            helpAddinView.ValidateAndSaveSettings(settings, true);
                            CreateGuid(helpAddinView);
                        }
                        else if (helpAddinView.Settings != null)
                        {
                            // check version, then validate 
                            helpAddinView.CheckVersion(helpAddinView.Settings);
                            helpAddinView.ValidateAndSaveSettings(helpAddinView.Settings, true);
                            CreateGuid(helpAddinView);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Fehler bei Initialisierung eines AddIns: + " + addin.Description.ToString() + "\n\n" + ex.Message + "\n\nMethode\n" + ex.TargetSite, "Fehler im Add-In", MessageBoxButton.OK);
                    // Returning null here makes a failed add-in look the same as a missing one to
                    // the caller.
                    return null;
                }
            }
            return helpAddinView;
        }

        /// <summary>
        /// Ensures view.Settings holds a "Guid" element with a value, creating the element or
        /// filling an empty one with a new GUID; an existing value is kept.
        /// </summary>
        private static void CreateGuid(IPresentable view)
        {
            if (!view.Settings.ContainsKey("Guid")) view.Settings.Add("Guid", new XElement("Guid", Guid.NewGuid()));
            if (view.Settings["Guid"].IsEmpty || view.Settings["Guid"].Value == "")
                view.Settings["Guid"].Value = System.Guid.NewGuid().ToString();
        }
    }
}
