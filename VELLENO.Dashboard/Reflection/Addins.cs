/*
 * Discovers dashboard add-ins at construction by loading each DLL that matches the add-in file
 * pattern beside the executing assembly. In each one it looks for a type that implements the
 * presentable interface and carries a view type attribute. It filters that type by edition, gives
 * it a translated display name, and records it as a description keyed by view type, which the
 * indexer then looks up.
 */
using VELLENO.Dashboard.Structs.AddinType;
using System.Collections.Generic;
using System.Reflection;
using System;
using System.IO;
using VELLENO.Dashboard.Structs;
using System.Linq;
using VELLENO.Dashboard.Structs.Editions;
using VELLENO.SelvoTix.MLS;
using VELLENO.Dashboard.Structs.Localization;

namespace VELLENO.Dashboard.Reflection
{
    public class Addins
    {
        public List<AddinAssemblyDescription> ExistingAddins { get; private set; }

        /// <summary>
        /// Linear search that returns the first description with the given view type, or null if
        /// none is registered.
        /// </summary>
        public AddinAssemblyDescription this[ViewType type]
        {
            get
            {
                foreach (AddinAssemblyDescription addin in ExistingAddins)
                    if (addin.ViewType == type)
                        return addin;

                return null;
            }
        }

        public Addins(Edition edition, TranslationSupport ts, StructsSection sec)
        {
            ExistingAddins = new List<AddinAssemblyDescription>();

            string[] addinfiles = Directory.GetFiles(Path.GetDirectoryName(
                System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\", "VELLENO.Dashboard.Addin*.dll");

            foreach (string file in addinfiles)
            {
                Assembly ass;
                Type[] types;

                // Any exception from loading the file or reading its types is swallowed, so that
                // file adds no add-in and scanning moves on to the next file.
                try
                {
                    ass = Assembly.LoadFile(file);
                    types = ass.GetTypes();
                    foreach (Type t in types)
                    {
                        if (t.GetInterface("VELLENO.Dashboard.Contracts.Presentable.IPresentable") != null)
                        {
                            object[] entities = t.GetCustomAttributes(typeof(ViewTypeAttribute), false);

                            // Each break here leaves the type loop, so at most one attributed
                            // presentable type per assembly is examined, and an edition mismatch
                            // skips the rest of that assembly.
                            if (entities.Count() > 0)
                            {
                                ViewTypeAttribute vta = (ViewTypeAttribute)entities[0];
                                if (edition == Edition.Express)
                                {
                                    if (t.GetCustomAttributes(typeof(ExpressAddinAttribute), false).Count() == 0)
                                        break;
                                }
                                else if (edition == Edition.Standard)
                                {
                                    if (t.GetCustomAttributes(typeof(StandardAddinAttribute), false).Count() == 0)
                                        break;
                                }

                                // A view type already registered from an earlier file is kept and
                                // later duplicates are ignored; the name key is "Addins." plus the
                                // enum member name.
                                if (this[vta.ViewType] == null)
                                {
                                    string name = ts.Get(sec.SectionName, "Addins." + Enum.GetName(typeof(ViewType), vta.ViewType));

                                    ExistingAddins.Add(new AddinAssemblyDescription(vta.ViewType, name, file, t.FullName));
                                }
                                break;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
