/*
 * Resolves file-system locations: a per-user local application data folder, created if missing,
 * and the folder the running code comes from.
 */
using System;
using System.IO;
using System.Reflection;

namespace VELLENO.Dashboard.Helpers
{
    public static class Paths
    {
        public static string GetUsersAppdataPath()
        {
            string Path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                        + System.IO.Path.DirectorySeparatorChar + "VELLENO";
            if (!Directory.Exists(Path))
                Directory.CreateDirectory(Path);

            return Path;
        }

        /// <summary>
        /// When called through COM, the executing assembly's folder is returned; otherwise the
        /// folder of the current process's main executable is returned.
        /// </summary>
        public static string GetLocationPathOfProcess(bool callFromCom)
        {
            if (callFromCom)
                return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            else
                return Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
        }

    }
}
