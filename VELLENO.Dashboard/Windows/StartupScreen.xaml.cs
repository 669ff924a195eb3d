/*
 * Startup splash window that shows a translated version label with the assembly version; SetInfo
 * then replaces that text and sets the progress bar value.
 */
using System.Windows.Controls;
using VELLENO.SelvoTix.MLS;
using VELLENO.Dashboard.Localization;
using System.Reflection;

namespace VELLENO.Dashboard.Windows
{
    /// <summary>
    /// Interaction logic for StartupScreen.xaml
    /// </summary>
    public partial class StartupScreen
    {
        public StartupScreen(TranslationSupport ts, DashboardSection sec)
        {
            InitializeComponent();
            txtInfo.Text = ts.Get(sec.SectionName, sec.Keys.CommandKeys.DashboardInfoVersion) + " " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        public void SetInfo(string info, int progress)
        {
            txtInfo.Text = info;
            pbr.Value = progress;
        }
    }
}
