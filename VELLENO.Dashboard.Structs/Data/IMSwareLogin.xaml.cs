/*
 * Implements a modal login dialog that edits a ConnectionInfo in place: the constructor fills the
 * user, password and server fields from it and sets up the optional server-alias combo box, and
 * the OK button copies the fields back, forces the VELLENO provider and checks the connection
 * through DataAccess. The outcome is kept in isLoginSuccessfull, and Window_Closing turns it into
 * the DialogResult, putting back the saved provider and connection string whenever the login did
 * not succeed. IsDirty tells the caller whether the user edited a field or the login switched
 * ShowAnyIMSwareData on. Labels come from the translation support passed in, while message boxes
 * use fixed German text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Structs.Data
{
    public partial class IMSwareLogin : Window
    {
        /// <summary>
        /// Owned by the caller; the dialog writes user, password, server and provider straight into
        /// it, so those changes remain after a failed or cancelled login except for what
        /// Window_Closing restores.
        /// </summary>
        private ConnectionInfo info;
        /// <summary>
        /// Saved at construction so Window_Closing can undo the provider and connection string
        /// changes made by a failed or cancelled attempt.
        /// </summary>
        private DataProvider previousProvider;
        private string previousConnectionString;

        public bool IsDirty { get; private set; }

        private VELLENO.SelvoTix.MLS.TranslationSupport ts;
        private StructsSection sec;

        /// <summary>
        /// Set to true only by TestConnection on a confirmed connection; read by Window_Closing to
        /// choose the DialogResult.
        /// </summary>
        private bool isLoginSuccessfull = false;

        public IMSwareLogin(ConnectionInfo info, VELLENO.SelvoTix.MLS.TranslationSupport ts, StructsSection sec)
        {
            InitializeComponent();

            // SetLabels reads ts and sec, so they are assigned before it runs; it does not use
            // info.
            this.ts = ts;
            this.sec = sec;

            SetLabels();
            this.info = info;

            previousProvider = info.Provider;
            previousConnectionString = info.ConnectionString;

            txtUser.Text = this.info.User;
            txtPwd.Password = this.info.Password;
            txtServer.Text = this.info.Server;

            UpdateAppearanceAccordingToIniInfos();
            // Cleared last so that handlers raised while the fields and combo box are being filled
            // do not leave the dialog marked as changed.
            IsDirty = false;
        }

        private void UpdateAppearanceAccordingToIniInfos()
        {
            // The first row is shown at 30 pixels only when server aliases exist and collapsed to
            // 0 otherwise.
            if (info.IniInfos.ServerAliases.Count > 0)
                FirstRow.Height = new GridLength(30);
            else FirstRow.Height = new GridLength(0);
            cmbDb.ItemsSource = info.IniInfos.ServerAliases.Keys;

            // A stored CurrentServer is used only if it is a valid index; otherwise the first
            // alias is chosen. E.g. with 3 aliases, CurrentServer 2 selects the third, while 5 or
            // -1 selects index 0; with no aliases the selection is left unchanged.
            if ((info.IniInfos.CurrentServer > -1 && info.IniInfos.CurrentServer < info.IniInfos.ServerAliases.Count))
                cmbDb.SelectedIndex = info.IniInfos.CurrentServer;
            else if (info.IniInfos.ServerAliases.Count > 0)
                cmbDb.SelectedIndex = 0;

            // The last row, with the server text field, is hidden only when aliases exist and
            // ShowServerTextField is false; without aliases it always stays visible so a server
            // can still be typed.
            if (!(info.IniInfos.ShowServerTextField) && info.IniInfos.ServerAliases.Count > 0)
                LastRow.Height = new GridLength(0);
            else LastRow.Height = new GridLength(30);

        }

        private void TestConnection()
        {
            // An empty password stops here with a hint and leaves info untouched; a non-empty one
            // is copied into info before any check.
            if ((txtPwd.Password == null) || (txtPwd.Password == ""))
            {
                MessageBox.Show("Bitte ein Kennwort eingeben!\n",
                    "Verbindung testen",
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
            }
            else
            {

                info.User = txtUser.Text;
                info.Password = txtPwd.Password;
                info.Server = txtServer.Text;
                // The provider is forced to VELLENO regardless of what info held; Window_Closing
                // restores the saved one if the login fails.
                info.Provider = DataProvider.VELLENO;

                // The empty log entry separates each attempt in the log.
                DataAccess.Log("");
                DataAccess.Log("Start TestConnection" + "\tUser: " + info.User + "\tConnection: " + info.Server);
                
                try
                {
                    // A false result here is reported as an invalid user name or password; only
                    // after it succeeds is the connection itself checked.
                    if (DataAccess.BuildInfoForVellenoProviderWithOrWithoutScheme(info))
                    {
                        DataAccess.Log("TestConnection BuildInfoForVellenoProviderWithOrWithoutScheme ausgeführt");

                        if (DataAccess.PruefeConnection(info, ts, sec))
                        {
                            DataAccess.Log("TestConnection PruefeConnection erfolgreich ausgeführt");

                            isLoginSuccessfull = true;
                            // Turning on ShowAnyIMSwareData is a change the caller must persist,
                            // so it marks the dialog dirty even when no field was edited.
                            if (!(info.ShowAnyIMSwareData))
                            {
                                info.ShowAnyIMSwareData = true;
                                IsDirty = true;
                            }
                            // Close raises Window_Closing, which sets DialogResult to true from
                            // isLoginSuccessfull.
                            this.Close();
                        }
                        else
                        {
                            // No message box is shown by this method here; the dialog stays open
                            // for another attempt.
                            DataAccess.Log("TestConnection PruefeConnection ohne Erfolg ausgeführt");
                            isLoginSuccessfull = false;
                        }
                    }
                    else
                    {
                        ShowErrorMessage();
                        isLoginSuccessfull = false;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from building or checking the connection is shown with its
                    // message; the dialog stays open and isLoginSuccessfull keeps its earlier
                    // value.
                    MessageBox.Show("Fehler beim Öffnen der Datenbankverbindung:\n\n" + ex.Message,
                        "Verbindung testen",
                        MessageBoxButton.OK,
                        MessageBoxImage.Hand);
                }
            }
        }

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            TestConnection();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            isLoginSuccessfull = false;
            this.Close();
        }

        /// <summary>
        /// Any text edit marks the dialog as changed, whether or not the login later succeeds.
        /// </summary>
        private void TextChanged(object sender, RoutedEventArgs e)
        {
            IsDirty = true;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (isLoginSuccessfull)
            {
                // Setting DialogResult requires the window to have been opened with ShowDialog;
                // WPF throws InvalidOperationException otherwise.
                this.DialogResult = true;
            }
            else
            {
                this.DialogResult = false;
                // Only provider and connection string are rolled back; the user, password and
                // server written into info stay as they are.
                info.Provider = previousProvider;
                info.ConnectionString = previousConnectionString;
            }
        }

        private void ServerSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(cmbDb.SelectedIndex >= 0)
            {
                // DatabaseInfos is indexed with the combo box position, so its entries must be in
                // the same order as ServerAliases.Keys; choosing an alias overwrites whatever was
                // typed in the three fields.
                txtServer.Text = info.IniInfos.DatabaseInfos[cmbDb.SelectedIndex].ServerName;
                txtUser.Text = info.IniInfos.DatabaseInfos[cmbDb.SelectedIndex].LogId;
                txtPwd.Password = info.IniInfos.DatabaseInfos[cmbDb.SelectedIndex].LogPassword;
            }
        }

        private void ShowErrorMessage()
        {
            MessageBox.Show("Fehler beim Öffnen der Datenbankverbindung:\n\nBenutzername oder Kennwort sind ungültig.",
                "Verbindung testen",
                MessageBoxButton.OK,
                MessageBoxImage.Hand);
        }

        private void SetLabels()
        {
            // Every label and button caption is looked up by key in sec's section, so the dialog
            // shows the language ts provides.
            Title = ts.Get(sec.SectionName, sec.Keys.Data.VellenoWareLoginTitle);
            lblDatabase.Text = ts.Get(sec.SectionName, sec.Keys.Data.VellenoWareLoginDatabase);
            lblPassword.Text = ts.Get(sec.SectionName, sec.Keys.Data.VellenoWareLoginPassword);
            lblServer.Text = ts.Get(sec.SectionName, sec.Keys.Data.VellenoWareLoginServer);
            lblUser.Text = ts.Get(sec.SectionName, sec.Keys.Data.VellenoWareLoginUser);

            ButtonOK.Content = ts.Get(sec.SectionName, sec.Keys.Global.OK);
            ButtonCancel.Content = ts.Get(sec.SectionName, sec.Keys.Global.Cancel);
        }
    }
}
