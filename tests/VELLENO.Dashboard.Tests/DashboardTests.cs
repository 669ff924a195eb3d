/*
 * Checks that licensing yields no licence when the working folder has no licence or trial file, or
 * only an empty licence file, and that DashboardSection offers the same text keys in English and
 * German. The assembly attribute turns off parallel test runs for the whole test project, which
 * matters here because the licence test changes the process-wide current directory.
 */
using System;
using System.IO;
using System.Linq;
using VELLENO.Dashboard.License;
using VELLENO.Dashboard.Localization;
using VELLENO.Dashboard.Structs.Editions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELLENO.Dashboard.Tests
{
    public class DashboardTests
    {
        [Fact]
        public void LicenseMethods_GiveNoLicence_WithoutLicenceOrTrialFile_OrForAnEmptyLicenceFile()
        {
            // The current directory is shared by the whole process, so the finally block restores
            // it and deletes the temporary folder even if an assert fails.
            string previous = Directory.GetCurrentDirectory();
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                Directory.SetCurrentDirectory(folder);
                Assert.Null(new LicenseMethods().CreateLicense(Edition.Professional));

                // A zero-byte Dashboard.lic must also give null, not a licence.
                File.WriteAllBytes("Dashboard.lic", new byte[0]);
                Assert.Null(new LicenseMethods().CreateLicense(Edition.Professional));
            }
            finally
            {
                Directory.SetCurrentDirectory(previous);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DashboardSection_CarriesTheSameKeysInBothCultures()
        {
            var english = new DashboardSection("en_GB").GetDefaults();
            var german = new DashboardSection("de_DE").GetDefaults();
            Assert.NotEmpty(english);
            Assert.Equal(english.Keys.OrderBy(k => k), german.Keys.OrderBy(k => k));
        }
    }
}
