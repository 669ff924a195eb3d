/*
 * A modal WPF dialog that either sets a new password or checks an entered one against a known
 * password, depending on the mode given to the constructor. In set mode, OK needs both boxes to
 * match and then passes the new password to PublishNewPassword. In check mode the repeat box is
 * hidden and the entry must equal the previous password. On success the dialog records a flag and
 * closes, and the closing handler turns that flag into DialogResult, so a ShowDialog caller gets
 * true only after a successful OK. Labels and messages come from the translation section passed
 * in.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Contracts.Presentable.Settings
{
    public partial class PasswordBox : Window
    {
        /// <summary>
        /// Defaults to a no-op so that OK in set mode works without a subscriber; callers replace
        /// it to receive the new password.
        /// </summary>
        public Action<string> PublishNewPassword = b => { };

        private readonly string previousPassword;
        private bool isPwdSuccessfull;
        private readonly bool setProtectionEnabled; //if false, only ensure that the correct password is entered (try-size user setting without changing the password)
        private readonly TranslationSupport ts;
        private readonly PresentableSection sec;

        public PasswordBox(bool setProtectionEnabled, string password, TranslationSupport ts, PresentableSection sec)
        {
            InitializeComponent();
            this.ts = ts;
            this.sec = sec;
            SetLabels(ts, sec);
            previousPassword = password;
            this.setProtectionEnabled = setProtectionEnabled;
            if (!this.setProtectionEnabled)
            {
                txtRepeatPwd.Visibility = Visibility.Collapsed;
                RepeatPassword.Visibility = Visibility.Collapsed;
            }
        }

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            if (setProtectionEnabled)
            {
                // Only a match publishes the password and closes the dialog; a mismatch shows a
                // message and leaves the dialog open for another try.
                if (txtPwd.Password == txtRepeatPwd.Password)
                {
                    PublishNewPassword(txtPwd.Password);
                    isPwdSuccessfull = true;
                    Close();
                }
                else
                {
                    MessageBox.Show(ts.Get(sec.SectionName, sec.Keys.PasswordBox.PasswordsDontMatch), ts.Get(sec.SectionName, sec.Keys.PasswordBox.Check), MessageBoxButton.OK);
                }
            }
            else
            {
                if (txtPwd.Password == previousPassword)
                {
                    isPwdSuccessfull = true;
                    Close();
                }
                else
                {
                    MessageBox.Show(ts.Get(sec.SectionName, sec.Keys.PasswordBox.WrongPassword), ts.Get(sec.SectionName, sec.Keys.PasswordBox.Check), MessageBoxButton.OK);
                }
            }
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            isPwdSuccessfull = false;
            Close();
        }

        /// <summary>
        /// Cancel, the window's close button and both OK paths all end here. The flag stays false
        /// unless OK succeeded, so every other way out gives DialogResult false.
        /// </summary>
        private void Window_Closing(object sender, EventArgs e)
        {
            if (isPwdSuccessfull)
            {
                DialogResult = true;
            }
            else
            {
                DialogResult = false;
            }
        }

        private void SetLabels(TranslationSupport ts, PresentableSection sec)
        {
            Title = ts.Get(sec.SectionName, sec.Keys.PasswordBox.Title);
            ButtonOK.Content = ts.Get(sec.SectionName, sec.Keys.Global.OK);
            ButtonCancel.Content = ts.Get(sec.SectionName, sec.Keys.Global.Cancel);
            lblPassword.Text = ts.Get(sec.SectionName, sec.Keys.PasswordBox.Password);
            RepeatPassword.Text = ts.Get(sec.SectionName, sec.Keys.PasswordBox.RepeatPassword);
        }
    }
}
