using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using VELLENO.Dashboard.EntryPoint;
using VELLENO.Dashboard.Structs.Editions;

namespace VELLENO.Dashboard.Host
{
    /// <summary>
    /// The shortest host of the board: it takes the entry point's values from its command line as
    /// Name=Value pairs (names as in EntryPointArguments, any case), runs the WPF application the
    /// board expects and ends when the board is closed. The licence stays in force: an edition is
    /// taken by name only, and one for which the board skips the licence is refused.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string arg in args)
            {
                int split = arg.IndexOf('=');
                if (split > 0)
                    values[arg.Substring(0, split)] = arg.Substring(split + 1);
            }
            Func<string, string, string> text = (name, defaultValue) => values.ContainsKey(name) ? values[name] : defaultValue;
            Func<string, int> number = name => values.ContainsKey(name) ? int.Parse(values[name]) : 0;
            Func<string, bool> flag = name => values.ContainsKey(name) && bool.Parse(values[name]);

            string editionName = text("Edition", "Professional");
            Edition edition;
            if (!Enum.GetNames(typeof(Edition)).Contains(editionName, StringComparer.OrdinalIgnoreCase)
                || !Enum.TryParse(editionName, true, out edition) || edition == Edition.DashboardBase || edition == Edition.JobOrder)
            {
                MessageBox.Show("Edition=" + editionName + " is refused: give the name of an edition that the licence applies to.");
                return 2;
            }

            var arguments = new EntryPointArguments(text("DataSource", ""), text("User", ""), text("Password", ""),
                text("Scheme", ""), text("SchemePassword", ""), number("SessionId"), number("Mandant"), flag("CreateNewBoard"),
                number("XmlId"), text("XmlPath", ""), number("UserRights"), flag("BoardIsReadonly"),
                edition, false, text("Culture", "de_DE"),
                0, number("ScreenPositionX"), number("ScreenPositionY"), number("WindowSizeX"), number("WindowSizeY"),
                text("IniFile", ""), 0, number("ObjId"), text("ProcId", ""));

            var application = new Application() { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            var export = new EntryPointExport(arguments);
            export.ApplicationClosed = () => application.Shutdown();
            return application.Run();
        }
    }
}
