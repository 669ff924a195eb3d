/*
 * Shows a login dialog with translated captions, and with the user name and password boxes
 * prefilled by the caller. The caller sets Attempts before showing it. OK closes it with a true
 * result, and UserName and Password then read what the boxes hold.
 */
namespace VELLENO.Dashboard.Windows
{
    using System.Windows;
    using VELLENO.SelvoTix.MLS;

    using Localization;


    /// <summary>
    /// Asks for the user and password that protect the board's settings. The caller compares them
    /// and counts the failed attempts; after a failed one the dialog says so.
    /// </summary>
    public partial class Authentication : Window
    {
        public int Attempts { get; set; }
        public string UserName { get { return TextUsername.Text; } }
        public string Password { get { return TextPassword.Password; } }

        public Authentication(string userName, string password, TranslationSupport ts, DashboardSection sec)
        {
            this.InitializeComponent();
            Title = ts.Get(sec.SectionName, sec.Keys.AuthenticationKeys.AuthenticationNecessary);
            LabelRow1.Text = ts.Get(sec.SectionName, sec.Keys.AuthenticationKeys.LabelRow1);
            LabelRow2.Text = ts.Get(sec.SectionName, sec.Keys.AuthenticationKeys.LabelRow2);
            LabelUsername.Content = ts.Get(sec.SectionName, sec.Keys.AuthenticationKeys.Username);
            LabelPassword.Content = ts.Get(sec.SectionName, sec.Keys.AuthenticationKeys.Password);
            LabelFailed.Text = ts.Get(sec.SectionName, sec.Keys.AuthenticationKeys.AuthenticationFailed);
            ButtonOk.Content = ts.Get(sec.SectionName, sec.Keys.Global.OK);
            ButtonCancel.Content = ts.Get(sec.SectionName, sec.Keys.Global.Cancel);

            TextUsername.Text = userName;
            TextPassword.Password = password;
            // This is checked on Loaded rather than here, so an Attempts value set after
            // construction but before showing still counts: 0 hides the failure line and 1 shows
            // it.
            Loaded += delegate { LabelFailed.Visibility = Attempts > 0 ? Visibility.Visible : Visibility.Collapsed; };
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog, which then returns
            // true.
            DialogResult = true;
        }
    }
}
