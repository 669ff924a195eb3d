using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using VELLENO.Dashboard.Structs.Data;
using System.Security.Cryptography;
using VELLENO.SelvoTix.MLS;
using VELLENO.Dashboard.Structs.Editions;
using VELLENO.Dashboard.Structs.Localization;
using System.Data.Common;

namespace VELLENO.Dashboard.Structs.Data
{
  /// <summary>
  /// Provides controls for connection from Dashboard to a provider.
  /// </summary>
  public partial class ConnectionUi
  {
    /// <summary>
    /// Set from user edits, reset by ApplyUserChanges; while true, FillTempConnInfoFromUi rebuilds
    /// CryptTools from the text box.
    /// </summary>
    private bool _isDirty = false;
    private bool _isTested = false;
    private bool forAddin = false;
    /// <summary>
    /// True until the constructor finishes, so the programmatic fills in it do not mark the control
    /// dirty or untested.
    /// </summary>
    private bool amLoading = true;
    private ProviderNames providerNames;
    private IMSwareConnectControl iMSwareConnectControl;
    /// <summary>
    /// Holds the real password while the text box shows the masked form, so a masked string can
    /// still be rebuilt.
    /// </summary>
    private string unmaskedConnectPassword = "";
    private Edition edition;
    private TranslationSupport ts;
    private StructsSection sec;

    /// <summary>
    /// Action to report if the Test Connection has alredy been tested successfully
    /// </summary>
    public Action<bool> SetTested = delegate(bool a) { };
    /// <summary>
    /// Action to report if new info was made
    /// </summary>
    public Action<bool> SetDirty = delegate(bool a) { };
    /// <summary>
    /// Action to notify DataAccess that a Glocal Connection has been changed
    /// </summary>
    public Action GlobalConnectionChanged = delegate() { };
   
    /// <summary>
    /// Object to mediete in between other objects
    /// </summary>
    private ConnectionInfo tempConnInfo;
    /// <summary>
    /// ConnectionInfo object
    /// </summary>
    private ConnectionInfo info { get; set; }
        
    /// <summary>
    /// This sets and resets some flags when 'isDirty' is set. 
    /// </summary>
    private bool isDirty
    {
      set
      {
        // Setting false only stores the flag; the host is told only when an edit makes the control
        // dirty.
        _isDirty = value;
        if (value)
        {
          // We make clear that the connection has to be tested again.
          this.SetDirty(value);
          // Clearing the old test result here keeps a stale success message from standing next to
          // edited input.
          this.TestOutput.Text = "";
        }
      }
      get
      {
        return _isDirty;
      }
    }
    /// <summary>
    /// This calls SetTested(value) which is an action which reports the 'isTested' flag.
    /// </summary>
    private bool isTested
    {
      set
      {
        _isTested = value;
        // The host is told on every assignment, even when the value does not change.
        this.SetTested(value);
      }
      get
      {
        return _isTested;
      }
    }

    /// <summary>
    /// Creates an instance of this control with a standard ConnectionInfo object.
    /// </summary>
    /// <param name="info">An Object that contains a selected database driver, a connection string and the position of the first line (have headers oder not)</param>
    /// <param name="forAddin">This is to specify whether the control will be embedded in either the main Dashboard Settings window or an addin's setting area inside the Dashboard.</param>
    /// <param name="edition">This is the edition of Dashboard that will be modified by the the provider selectall option (e.g. Professional)</param>
    /// <param name="ts">A class instance for text translation support</param>
    /// <param name="sec">A helper class which contains section names and keys to be used it context with translation</param>
    public ConnectionUi(ConnectionInfo info, bool forAddin, Edition edition, TranslationSupport ts, StructsSection sec)
    {
      InitializeComponent();

      this.edition = edition;
      this.ts = ts;
      this.sec = sec;

      SetLabels(ts, sec);
      tempConnInfo = new ConnectionInfo(this.edition, ts);
      providerNames = new ProviderNames(this.edition);

      UseGlobalConnectUi.Visibility = forAddin ? Visibility.Visible : Visibility.Collapsed;
      FirstRowHeadersUi.Visibility = forAddin ? Visibility.Visible : Visibility.Collapsed;
      this.info = info;
      this.forAddin = forAddin;
      GlobalProvider.ItemsSource = providerNames.GetNames();

      // This replaces the ConnectionInfo built after SetLabels; the copy lets edits stay apart
      // from info until ApplyUserChanges.
      tempConnInfo = new ConnectionInfo(this.info, false, false, this.edition, ts);

      iMSwareConnectControl = new IMSwareConnectControl(tempConnInfo, ts, sec);
      // For the VELLENO provider the embedded control reports test and edit results itself,
      // because the test row is hidden for it.
      iMSwareConnectControl.IMSwareConnectionSuccessfull += new Action<bool>(delegate(bool b) { isTested = b; });
      iMSwareConnectControl.IMSwareConnectionChanged += new Action<bool>(delegate(bool b) { isDirty = b; });
      VELLENOConnectControl.Children.Add(iMSwareConnectControl);

      // Filling the controls raises SelectionChanged and TextChanged; amLoading keeps these from
      // marking the control dirty.
      FillUiFromConnectionInfo(this.info);
      ApplyUseGlobalConnectChanged();
      // Only from here on do user edits set the dirty and tested flags.
      amLoading = false;
    }

    #region Fill UI

    /// <summary>
    /// FillUiFromConnectionInfo(); should be called to pass an updated connectionInfo object after a new pickup of a existing connection information of the Dashboard.
    /// </summary>
    /// <param name="connectInfo">The updated connection</param>
    public void FillUiFromConnectionInfo(ConnectionInfo connectInfo)
    {
      if (connectInfo != null)
      {
        this.info = connectInfo;
        FillUiFromConnInfo();
        // A fresh copy is made so the embedded control never edits the caller's object directly.
        tempConnInfo = new ConnectionInfo(info, false, false, edition, ts);
        iMSwareConnectControl.UpdateInfoObject(tempConnInfo);
      }
    }

    private void FillTempConnInfoFromUi()
    {
      if (isDirty)
      {
        // When the text still shows the mask, the password kept by the previous CryptTools is
        // passed on, since the text box no longer holds it.
        if (this.GlobalConnString.Text.Contains("*******") && tempConnInfo.CryptTools != null)
        {
          unmaskedConnectPassword = tempConnInfo.CryptTools.GetUnmaskedPassword();
          tempConnInfo.CryptTools = new CryptTools(this.GlobalConnString.Text, GetProviderFromCombo(), true, unmaskedConnectPassword);
        }
        else
        {
          tempConnInfo.CryptTools = new CryptTools(this.GlobalConnString.Text, GetProviderFromCombo(), true);
          unmaskedConnectPassword = tempConnInfo.CryptTools.GetUnmaskedPassword();
        }
      }
      // A masked string must be unmasked before it is tested or stored; otherwise the mask
      // characters would be used as the password.
      if (this.GlobalConnString.Text.Contains("*******"))
      {
        tempConnInfo = new ConnectionInfo(
          GetProviderFromCombo(),
          tempConnInfo.CryptTools.GetUnmaskedConnectionString(this.GlobalConnString.Text),
          false,
          false,
          this.edition,
          this.info.IniInfos,
          ts
        );
        iMSwareConnectControl.UpdateInfoObject(tempConnInfo);
      }
      else
      {
        tempConnInfo = new ConnectionInfo(
           this.GetProviderFromCombo(),
           this.GlobalConnString.Text,
           false,
           false,
           this.edition,
           this.info.IniInfos,
           ts
       );
        iMSwareConnectControl.UpdateInfoObject(tempConnInfo);
      }

      // IsChecked is cast directly, so the check box must never be left in the indeterminate
      // (null) state.
      tempConnInfo.UseGlobalConnection = (bool)this.chkUseGlobalConnect.IsChecked;
      if (this.chkFirstRowHeaders.IsChecked.HasValue)
        tempConnInfo.FirstRowAreHeaders = (bool)this.chkFirstRowHeaders.IsChecked;
    }

    private void FillUiFromConnInfo()
    {
      if (info != null)
      {
        this.GlobalProvider.SelectedItem = providerNames[info.Provider];
        if (info.CryptTools != null)
          this.GlobalConnString.Text = info.CryptTools.GetMaskedConnectionString(info.ConnectionString);
        this.chkUseGlobalConnect.IsChecked = info.UseGlobalConnection;
        this.chkFirstRowHeaders.IsChecked = info.FirstRowAreHeaders;
      }
    }
    #endregion

    /// <summary>
    /// This will test the whole connection from the manual userinput.
    /// </summary>
    private void TestConnection()
    {
      try
      {
        FillTempConnInfoFromUi();

        DataAccess.Log("TestConnection ConnectionUI FillTempConnInfoFromUi ausgeführt");

        // A successful test masks the password in the text box, so later tests go through the
        // unmasking branch above.
        if (DataAccess.PruefeConnection(tempConnInfo, ts, sec))
        {
          this.GlobalConnString.Text = tempConnInfo.CryptTools.GetMaskedConnectionString(this.GlobalConnString.Text);
          isTested = true;
          TestOutput.Text = ts.Get(sec.SectionName, sec.Keys.Data.ConnectUiMsgSuccess);
        }
        else
        {
          isTested = false;
          TestOutput.Text = ts.Get(sec.SectionName, sec.Keys.Data.ConnectUiMsgFailure);
        }
      }
      catch (DbException)
      {
        isTested = false;
        TestOutput.Text = ts.Get(sec.SectionName, sec.Keys.Data.ConnectUiMsgNoDb);
      }
      catch (ArgumentException)
      {
        isTested = false;
        TestOutput.Text = ts.Get(sec.SectionName, sec.Keys.Data.ConnectUiMsgInvalidArgument);
      }
      catch (CryptographicException ex)
      {
        isTested = false;
        TestOutput.Text = ts.Get(sec.SectionName, sec.Keys.Data.ConnectUiMsgInvalidString) + " " + ex.Message;
      }
      catch (Exception ex)
      {
        isTested = false;
        TestOutput.Text = ex.Message;
      }

    }

    /// <summary>
    /// ApplyUserChanges() should be called to update all values of thtis control
    /// </summary>
    public void ApplyUserChanges()
    {
      // Nothing is copied unless the user edited something; isDirty is still cleared either way.
      if (isDirty && tempConnInfo != null)
      {
        // we have to use the object's property setters because otherwise the object will not be valid!
        info.ConnectionString = tempConnInfo.ConnectionString;
        // A new CryptTools is built from the temporary one, so info and tempConnInfo do not share
        // a single instance.
        info.CryptTools = new CryptTools(tempConnInfo.CryptTools);
        info.ShowAnyIMSwareData = tempConnInfo.ShowAnyIMSwareData;
        info.Password = tempConnInfo.Password;
        info.Provider = tempConnInfo.Provider;
        info.Scheme = tempConnInfo.Scheme;
        info.SchemePassword = tempConnInfo.SchemePassword;
        info.Server = tempConnInfo.Server;
        info.SessionId = tempConnInfo.SessionId;
        info.User = tempConnInfo.User;
        info.UseGlobalConnection = tempConnInfo.UseGlobalConnection;
        info.FirstRowAreHeaders = tempConnInfo.FirstRowAreHeaders;
      }

      isDirty = false;
    }

    #region Event handler

    private void ProviderValueChanged(object sender, EventArgs e)
    {
      // Switching provider always needs a fresh test.
      SetDirtyAndNotTested();

      DataProvider dataProvider = GetProviderFromCombo();
      // The VELLENO provider uses the embedded connect control in place of the connection string
      // and test rows.
      ConnectionStringUi.Visibility = dataProvider == DataProvider.VELLENO ? Visibility.Collapsed : Visibility.Visible;
      IMSwareConnectionUi.Visibility = dataProvider == DataProvider.VELLENO ? Visibility.Visible : Visibility.Collapsed;
      TestConnectionUi.Visibility= dataProvider == DataProvider.VELLENO ? Visibility.Collapsed : Visibility.Visible;

      // A file browse button is offered only for file-based providers.
      btnFileDialog.Visibility = (dataProvider == DataProvider.MSAccess || dataProvider == DataProvider.Excel || dataProvider == DataProvider.Text) ? Visibility.Visible : Visibility.Collapsed;
      // The header row option appears only inside an addin and only for Excel or Text.
      FirstRowHeadersUi.Visibility = (forAddin && (dataProvider == DataProvider.Excel || dataProvider == DataProvider.Text)) ? Visibility.Visible : Visibility.Collapsed;
    }

    private DataProvider GetProviderFromCombo()
    {
      // With nothing selected, MSAccess is the fallback provider.
      return GlobalProvider.SelectedItem != null ? providerNames[GlobalProvider.SelectedItem.ToString()] : DataProvider.MSAccess;
    }

    private void userEdit(object sender, RoutedEventArgs e)
    {
      SetDirtyAndNotTested();
      
      // While loading, the constructor calls ApplyUseGlobalConnectChanged itself, so the check box
      // event is skipped then.
      if (!amLoading
          && sender is CheckBox
          && (sender as CheckBox).Name == "chkUseGlobalConnect")
      {
        ApplyUseGlobalConnectChanged();
      }
    }

    private void SetDirtyAndNotTested()
    {
      if (!amLoading)
      {
        isDirty = true;
        isTested = false;
      }
    }

    private void ApplyUseGlobalConnectChanged()
    {
      // Outside an addin there is no global connection option, so the details always stay visible.
      if (forAddin)
        DetailsUi.Visibility = (bool)chkUseGlobalConnect.IsChecked ? Visibility.Collapsed : Visibility.Visible;
      else
        DetailsUi.Visibility = Visibility.Visible;
      tempConnInfo.UseGlobalConnection = (bool)chkUseGlobalConnect.IsChecked;
      // Switching to or from the global connection counts as tested, so Apply is not blocked on a
      // test.
      isTested = true;
    }

    #region Widgged based actions

    private void ButtonTest_Click(object sender, RoutedEventArgs e)
    {
      // Here the connection string gets tested including a succesfull connection open attempt
      TestConnection();
    }

    private void btnFileDialog_Click(object sender, RoutedEventArgs e)
    {
      Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
      dialog.RestoreDirectory = true;
      // The text box is taken to hold a file path here; GetDirectoryName throws on illegal path
      // characters.
      if (GlobalConnString.Text != "")
        dialog.InitialDirectory = System.IO.Path.GetDirectoryName(GlobalConnString.Text);
      // Only Access and Excel get a filter; Text opens the dialog with none.
      if (GetProviderFromCombo() == DataProvider.MSAccess)
        dialog.Filter = ts.Get(sec.SectionName, sec.Keys.Global.FileDialogFilterAccess) + " |*.mdb";
      else if (GetProviderFromCombo() == DataProvider.Excel)
        dialog.Filter = ts.Get(sec.SectionName, sec.Keys.Global.FileDialogFilterExcel) + " |*.xls";

      if (dialog.ShowDialog() == true)
      {
        GlobalConnString.Text = dialog.FileName;
      }
    }
    #endregion

    #endregion

    private void SetLabels(TranslationSupport ts, StructsSection sec)
    {
      lblUseGlobalConnectUi.Text = ts.Get(sec.SectionName, sec.Keys.Data.ConnectUiUseGlobalConnectUi);
      lblDataSource.Text = ts.Get(sec.SectionName, sec.Keys.Data.ConnectUilblDataSource);
      lblConnString.Text = ts.Get(sec.SectionName, sec.Keys.Data.ConnectUilblConnString);
      lblFirstRowHeaders.Text = ts.Get(sec.SectionName, sec.Keys.Data.ConnectUilblFirstRowHeaders);
      ButtonTest.Content = ts.Get(sec.SectionName, sec.Keys.Data.ConnectUiButtonTest);
    }
  }
}
