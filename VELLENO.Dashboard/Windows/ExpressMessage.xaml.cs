/*
 * Dialog window whose labels and OK button are filled with translated strings from the dashboard
 * section. OK closes the window, and a hyperlink click opens the link's target.
 */
namespace VELLENO.Dashboard.Windows
{
    using System.Windows;
    using System.Windows.Documents;
    using VELLENO.SelvoTix.MLS;

    using Localization;


    /// <summary>
    /// Interaction logic for ExpressMessage.xaml
    /// </summary>
    public partial class ExpressMessage : Window
    {
        public ExpressMessage(TranslationSupport ts, DashboardSection sec)
        {
            this.InitializeComponent();
            LabelOnlyFourVisualizations.Text = ts.Get(sec.SectionName, sec.Keys.ExpressMessageKeys.OnlyFourVisualizations);
            LabelNotLimitedVersions.Text = ts.Get(sec.SectionName, sec.Keys.ExpressMessageKeys.NotLimitedVersions);

            // The URL text is set as a single Run that replaces the label's inlines; the address
            // opened on click comes from the Hyperlink's NavigateUri.
            Run run = new Run(ts.Get(sec.SectionName, sec.Keys.ExpressMessageKeys.Url));
            this.LabelUrl.Inlines.Clear();
            this.LabelUrl.Inlines.Add(run);

            this.ButtonOk.Content = ts.Get(sec.SectionName, sec.Keys.Global.OK);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Hyperlink)
                System.Diagnostics.Process.Start((sender as Hyperlink).NavigateUri.ToString());
        }
    }
}
