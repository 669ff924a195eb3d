using System;
using System.Windows;
using System.Windows.Controls;
using VELLENO.Dashboard.Structs.Localization;
using VELLENO.SelvoTix.MLS;

namespace VELLENO.Dashboard.Structs.Data
{
  /// <summary>
  /// Shown by ConnectionUi for the VELLENO provider in place of the connection string: a login button
  /// that opens IMSwareLogin on the connection, and the state of the login.
  /// </summary>
  public class IMSwareConnectControl : StackPanel
  {
    private ConnectionInfo info;
    private readonly TranslationSupport ts;
    private readonly StructsSection sec;
    private readonly TextBlock state = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(5, 0, 0, 0) };

    /// <summary>
    /// Reports whether the login succeeded.
    /// </summary>
    public Action<bool> IMSwareConnectionSuccessfull = delegate(bool b) { };
    /// <summary>
    /// Reports that the login changed the connection.
    /// </summary>
    public Action<bool> IMSwareConnectionChanged = delegate(bool b) { };

    public IMSwareConnectControl(ConnectionInfo info, TranslationSupport ts, StructsSection sec)
    {
      this.info = info;
      this.ts = ts;
      this.sec = sec;
      Orientation = Orientation.Horizontal;

      Button login = new Button { Content = ts.Get(sec.SectionName, sec.Keys.Data.ImswareControlButtonLogin), MinWidth = 80 };
      login.Click += Login_Click;
      Children.Add(login);
      Children.Add(state);
    }

    public void UpdateInfoObject(ConnectionInfo info)
    {
      this.info = info;
      state.Text = "";
    }

    private void Login_Click(object sender, RoutedEventArgs e)
    {
      IMSwareLogin login = new IMSwareLogin(info, ts, sec) { Owner = Window.GetWindow(this) };
      bool success = login.ShowDialog() == true;
      state.Text = success ? ts.Get(sec.SectionName, sec.Keys.Data.ImswareControlConnected) : "";
      if (login.IsDirty)
        IMSwareConnectionChanged(true);
      IMSwareConnectionSuccessfull(success);
    }
  }
}
