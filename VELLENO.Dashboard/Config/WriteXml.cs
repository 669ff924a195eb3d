/*
 * Serializes the running dashboard into an XDocument and stores it either as an XML file or, when
 * the config has a nonzero XmlID, as a CLOB in an Oracle table row. The document holds the
 * connection, docking, account, layout, autosave and config-button settings plus one element per
 * add-in. SaveDashBoard and SaveDashBoardAs both go through SaveSettings, which picks the target,
 * builds the document with CreateConfigXml and clears the app's new and dirty flags on success.
 * WriteCurrentDashboardPath writes a separate small file with the active board, the recent list
 * and the autosave path. AskForSavingOfBoard prompts before a load, new or close when changes are
 * pending.
 */
using System.Windows;
using System.Xml.Linq;
using VELLENO.SelvoTix.MLS;
using System.Windows.Controls;
using System;
using System.Linq;
using VELLENO.Dashboard.Structs.Data;
using VELLENO.Dashboard.BoardLayout;
using VELLENO.Dashboard.Contracts.Viewable;
using VELLENO.Dashboard.Dashboard;
using VELLENO.Dashboard.Extensions;
using VELLENO.Dashboard.Filtering;
using VELLENO.Dashboard.Helpers;
using VELLENO.Dashboard.Localization;
using VELLENO.Dashboard.Structs;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data.OracleClient;
using VELLENO.Dashboard.Structs.Settings;

namespace VELLENO.Dashboard.Config {
	/// <summary>
	/// Keeps the app, dashboard, translation and section references it is built with; every message
	/// text is looked up in ts under section's keys.
	/// </summary>
	class WriteXml {
		private DashboardApp app;
		private Dashboard.Dashboard dashboard;
		private TranslationSupport ts;
		private DashboardSection section;

		internal WriteXml(DashboardApp app, Dashboard.Dashboard dashboard, TranslationSupport ts, DashboardSection section) {
			this.app = app;
			this.dashboard = dashboard;
			this.ts = ts;
			this.section = section;
		}
		#region Save
		/// <summary>
		/// Saves the Board in the current or default file
		/// </summary>
		public void SaveDashBoard() {
			// Both autosave values are read from the board's Autosave dictionary by their setting
			// names and converted, so a missing key or an unconvertible value throws before
			// anything is saved. NeedNewFile false lets GetFileToSaveDashboard keep the current
			// file.
			SaveSettings(new SaveXmlParams {
				AutosaveActive = Convert.ToBoolean(dashboard.BoardOptions.Autosave[dashboard.settingNames[DashboardSettings.AutosaveActive]]),
				AutosaveMinuteInterval = Convert.ToInt32(dashboard.BoardOptions.Autosave[dashboard.settingNames[DashboardSettings.AutosaveMinuteInterval]]),
				SilentIfError = false, SilentIfSuccess = false, NeedNewFile = false}
			);
		}

		/// <summary>
		/// Saves the Board to a new file
		/// </summary>
		public void SaveDashBoardAs() {
			// The path file is written before saving, and a failure there stops the save; it is
			// written again only when SaveSettings returns true.
			if (WriteCurrentDashboardPath()) {
				if (SaveSettings(new SaveXmlParams { 
				AutosaveActive = Convert.ToBoolean(dashboard.BoardOptions.Autosave[dashboard.settingNames[DashboardSettings.AutosaveActive]]),
				AutosaveMinuteInterval = Convert.ToInt32(dashboard.BoardOptions.Autosave[dashboard.settingNames[DashboardSettings.AutosaveMinuteInterval]]),
				SilentIfError = false, SilentIfSuccess = false, NeedNewFile = true }))
					WriteCurrentDashboardPath();
			}
		}

		/// <summary>
		/// Writes the xmlfile of the applications current settings.
		/// </summary>
		public bool SaveSettings(SaveXmlParams parameters) {
			// A read-only config is never saved, and returning false leaves the dirty flags set.
			if (app.ConfigInfo.IsReadOnly) {
				return false;
			} else {
				string saveFile = "";
				// XmlID 0 means file storage, and only then is a target file chosen; a nonempty
				// AutosaveFilePath replaces whatever file was chosen.
				if (app.ConfigInfo.XmlID == 0) {
					saveFile = app.GetFileToSaveDashboard(parameters.NeedNewFile);
					if (saveFile == "Don't save!") //Canceled from savefiledialog
						return false;
					if (parameters.AutosaveFilePath != null) {
						if (parameters.AutosaveFilePath.Length > 0) {
							saveFile = parameters.AutosaveFilePath;
						}
					}
					// For a board that was never saved, the path file is written first and a
					// failure there aborts the save.
					if (saveFile != "" && app.IsBoardNewAndUnSaved) {
						if (!WriteCurrentDashboardPath())
							return false;
					}
				}

				XDocument xDoc = CreateConfigXml(parameters);

				// With a nonzero XmlID the XML goes to the database; InsertXMLinDB reports errors
				// by throwing, which is not caught here, so the flags below stay set.
				if (app.ConfigInfo.XmlID != 0) {
					InsertXMLinDB(xDoc.ToString());
					if (parameters.SilentIfSuccess == false)
						MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.BoardWasSaved), ts.Get(section.SectionName, section.Keys.Global.ApplicationTitle), MessageBoxButton.OK, MessageBoxImage.Asterisk);
				} else {
					try {
						// An empty saveFile falls back to ConfigFile; a name containing ":\" is
						// used as a full path, otherwise currentDir is prefixed, e.g. "config.xml"
						// becomes currentDir + "config.xml".
						if (saveFile == "") {
							if (app.ConfigInfo.ConfigFile.Contains(":\\"))
								xDoc.Save(app.ConfigInfo.ConfigFile);
							else
								xDoc.Save(app.ConfigInfo.currentDir + app.ConfigInfo.ConfigFile);
						} else
							xDoc.Save(saveFile);
					} catch (Exception e) {
						if (parameters.SilentIfError == false)
							MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.ErrorWhileSaving) + "\n\n" + e.Message, ts.Get(section.SectionName, section.Keys.Global.ApplicationTitle), MessageBoxButton.OK, MessageBoxImage.Error);
						// A failed file save returns false without clearing the new and dirty
						// flags.
						return false;
					}
					if (parameters.SilentIfSuccess == false) {
						if (saveFile == "")
							saveFile = app.ConfigInfo.ConfigFile;
						// For the success message only, a name without ":\" is shown under the
						// user's appdata path.
						if (saveFile.Contains(":\\") == false) {
							saveFile = Paths.GetUsersAppdataPath() + "\\" + saveFile;
						}
						MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.BoardWasSavedAs) + "\n\n" + saveFile, ts.Get(section.SectionName, section.Keys.Global.ApplicationTitle), MessageBoxButton.OK, MessageBoxImage.Asterisk);
					}

					if (app.settingsWindow != null)
						app.settingsWindow.UpdateCurrentFileInInfo();
                }
				// Reached only after a successful save, so both flags are cleared together.
				app.IsBoardNewAndUnSaved = false;
				app.IsDashboardDirty = false;
				return true;
			}
		}

		/// <summary>
		/// Runs a parameterized UPDATE that sets xml_config on the dsh_main row whose id is XmlID;
		/// if no row has that id, nothing changes and no error is raised.
		/// </summary>
		private void InsertXMLinDB(string newConfig) {
			try {
				using (OracleConnection myConnection = new OracleConnection(dashboard.AppConnectInfo.ConnectionString)) {
					string myUpdateCommandText = "update dsh_main set xml_config = :clobparam where id = :dsh_idparam";
					OracleCommand myCommand = new OracleCommand(myUpdateCommandText, myConnection);
					// The CLOB parameter is sized to the XML string's length.
					OracleParameter newParam = new OracleParameter("clobparam", OracleType.Clob, newConfig.Length);
					newParam.Direction = ParameterDirection.Input;
					newParam.Value = newConfig;
					myCommand.Parameters.Add(newParam);

					OracleParameter XMLIDParam = new OracleParameter("dsh_idparam", OracleType.Number);
					XMLIDParam.Direction = ParameterDirection.Input;
					XMLIDParam.Value = app.ConfigInfo.XmlID;
					myCommand.Parameters.Add(XMLIDParam);
					myConnection.Open();
					myCommand.ExecuteNonQuery();
				}
			} catch (OracleException e) {
				ThrowDataException(e);
			} catch (ArgumentException e) {
				ThrowDataException(e);
			} catch (InvalidOperationException e) {
				ThrowDataException(e);
			}
		}

		/// <summary>
		/// Always throws, with the translated save-error text as message.
		/// </summary>
		private void ThrowDataException(Exception e) {
			throw new DataException(ts.Get(section.SectionName, section.Keys.Config.ErrorSavingConfigFile), e);
		}

		/// <summary>
		/// Element order is the translated comment, then GlobalConnection, the docking element,
		/// Account, Layout, Autosave, ConfigButton and one element per add-in.
		/// </summary>
		private XDocument CreateConfigXml(SaveXmlParams parameters) {
			XDocument xDoc = new XDocument();
			xDoc.Add(new XComment(ts.Get(section.SectionName, section.Keys.Config.XmlComment)));

			XElement xVELLENODashboard = new XElement("VELLENODashboard");

			#region Connection
			xVELLENODashboard.Add(new XComment("Datenzugriff"));
			XElement xGlobalConnection = CreateConnectionXml();
			xVELLENODashboard.Add(xGlobalConnection);
			#endregion
			#region Panes
			xVELLENODashboard.Add(dashboard.AddInDocking.SaveDocking(false));
			XElement xAccount = new XElement("Account");
			foreach (KeyValuePair<string, string> pair in dashboard.BoardOptions.Account) {
				xAccount.Add(new XElement(pair.Key, pair.Value.ToString()));
			}
			xVELLENODashboard.Add(xAccount);
			#endregion
			#region Layout
			XElement xLayout = new XElement("Layout");
			// SaveLayout runs first so the Layout dictionary holds the board's current state
			// before it is copied into XML.
			Layout.SaveLayout(dashboard.BoardOptions.Layout, app.board, dashboard.AddInDocking);
			foreach (KeyValuePair<string, string> pair in dashboard.BoardOptions.Layout) {
				xLayout.Add(new XElement(pair.Key, pair.Value.ToString()));
			}
			xVELLENODashboard.Add(xLayout);
			#endregion
			#region Filtering
			// Must run before the add-in loop below so each add-in's XML is written with hash
			// codes that match its current position.
			Filtering.Filtering.UpdateParticipatingHashCodesWithPosition(dashboard.AddInDocking.AddInPaneCombinations);	//Update all the HashCodes of the Panes with the right Position
			XElement xFiltering = new XElement("Autosave");
			xFiltering.Add(new XElement(dashboard.settingNames[DashboardSettings.AutosaveActive], dashboard.BoardOptions.Autosave[dashboard.settingNames[DashboardSettings.AutosaveActive]]));
			xFiltering.Add(new XElement(dashboard.settingNames[DashboardSettings.AutosaveMinuteInterval], dashboard.BoardOptions.Autosave[dashboard.settingNames[DashboardSettings.AutosaveMinuteInterval]]));
			// AutosaveFilePath comes from the parameters, not from BoardOptions; a null value
			// produces an empty element.
			xFiltering.Add(new XElement(dashboard.settingNames[DashboardSettings.AutosaveFilePath], parameters.AutosaveFilePath));
			xVELLENODashboard.Add(xFiltering);
			#endregion
			#region ConfigButton
			XElement xConfigButton = new XElement("ConfigButton");
			foreach (KeyValuePair<string, string> pair in dashboard.BoardOptions.ConfigButton) {
				xConfigButton.Add(new XElement(pair.Key, pair.Value.ToString()));
			}
			xVELLENODashboard.Add(xConfigButton);
			#endregion
			#region Private Settings
			foreach (IViewable v in dashboard.AddInDocking.AddInPaneCombinations.AddIns) {
				xFiltering = v.WriteToXML();
				xVELLENODashboard.Add(xFiltering);
			}
			#endregion

			xDoc.Add(xVELLENODashboard);
			return xDoc;
		}

		/// <summary>
		/// Without connection info, only empty Provider and Connection elements are written.
		/// </summary>
		private XElement CreateConnectionXml() {
			XElement xGlobalConnection = new XElement("GlobalConnection");
			if (dashboard.AppConnectInfo != null) {
				xGlobalConnection.Add(new XElement(dashboard.settingNames[DashboardSettings.Provider], dashboard.AppConnectInfo.Provider.ToString()));
				string sEncrypt = "";
				// Non-Access connection strings are stored encrypted, and a CryptographicException
				// leaves the Connection element empty; Access connection strings are stored as
				// they are.
				if (dashboard.AppConnectInfo.Provider != DataProvider.MSAccess) {
					try {
						sEncrypt = dashboard.AppConnectInfo.CryptTools.GetEncryptedConnectionString(dashboard.AppConnectInfo.ConnectionString);
					} catch (System.Security.Cryptography.CryptographicException) {
					}
				} else
					sEncrypt = dashboard.AppConnectInfo.ConnectionString;
				xGlobalConnection.Add(new XElement(dashboard.settingNames[DashboardSettings.Connection], sEncrypt));
				xGlobalConnection.Add(new XElement(dashboard.settingNames[DashboardSettings.User], dashboard.AppConnectInfo.User == null ? "" : dashboard.AppConnectInfo.User.ToString()));
				// A null or empty password is written as an empty element; otherwise it is
				// encrypted by a new CryptTools instance.
				if (dashboard.AppConnectInfo.Password != null && dashboard.AppConnectInfo.Password != "") {
					CryptTools crypt = new CryptTools();
					string encryptedPassword = crypt.GetEncryptedString(dashboard.AppConnectInfo.Password.ToString());
					xGlobalConnection.Add(new XElement(dashboard.settingNames[DashboardSettings.Password], encryptedPassword));
				}else
					xGlobalConnection.Add(new XElement(dashboard.settingNames[DashboardSettings.Password], ""));
				xGlobalConnection.Add(new XElement(dashboard.settingNames[DashboardSettings.VellenoServer], dashboard.AppConnectInfo.Server == null ? "" : dashboard.AppConnectInfo.Server.ToString()));
			} else {
				xGlobalConnection.Add(new XElement(dashboard.settingNames[DashboardSettings.Provider]));
				xGlobalConnection.Add(new XElement(dashboard.settingNames[DashboardSettings.Connection]));
			}
			return xGlobalConnection;
		}

		/// <summary>
		/// Does nothing and returns true when XmlID is nonzero or currentFile is empty. A null
		/// ConfigFile is set to "config.xml" in ConfigInfo itself, and recent entries are numbered
		/// from 1, e.g. LastDashboard1, LastDashboard2.
		/// </summary>
		public bool WriteCurrentDashboardPath() {
			if (app.ConfigInfo.XmlID == 0) {
                XDocument xDoc = new XDocument();
				XElement xVELLENODashboard = new XElement("VELLENODashboard");
                #region Dashboards
                if (app.ConfigInfo.ConfigFile == null)
                    app.ConfigInfo.ConfigFile = "config.xml";
                xVELLENODashboard.Add(new XElement("ActiveDashboard", app.ConfigInfo.ConfigFile));
                XElement xLastDashboards = new XElement("LastDashboards");
                int cnt = 0;
                foreach (string sLastDashboard in app.ConfigInfo.LastDashboards) {
                    cnt++;
                    xLastDashboards.Add(new XElement("LastDashboard" + cnt.ToString(), sLastDashboard.ToString()));
                }
                xVELLENODashboard.Add(xLastDashboards);
                #endregion
                #region Autosave
                xVELLENODashboard.Add(new XElement("AutosaveFilePath", app.ConfigInfo.AutosaveFilePath));
                #endregion
                xDoc.Add(xVELLENODashboard);
				if (app.ConfigInfo.currentFile != "") {
					try {
						xDoc.Save(app.ConfigInfo.currentFile);
					} catch (Exception e) {
						MessageBox.Show(ts.Get(section.SectionName, section.Keys.Config.ErrorWhileSaving) + "\n\n" + e.Message, ts.Get(section.SectionName, section.Keys.Global.ApplicationTitle), MessageBoxButton.OK, MessageBoxImage.Error);
						return false;
					}
				}
            }
			return true;
		}

		/// <summary>
		/// Asks only if the board is dirty or any add-in has pending changes, otherwise returns
		/// None and leaves e untouched. A new board gets its own text, FromLoad and FromNew share
		/// one text, and an unknown type leaves the message empty; Cancel also sets e.Cancel.
		/// </summary>
		internal MessageBoxResult AskForSavingOfBoard(AskForSaveType type, System.ComponentModel.CancelEventArgs e) {
			if (app.IsDashboardDirty || HaveAddinsUnApplicatedUserChanges()) {
				string message = "";
				if (app.IsBoardNewAndUnSaved) {
					message = ts.Get(section.SectionName, section.Keys.Config.AskForSavingOfNewBoard);
				} else {
					switch (type) {
						case AskForSaveType.FromLoad:
							message = ts.Get(section.SectionName, section.Keys.Config.AskForSavingOfExistingBoard);
							break;
						case AskForSaveType.FromNew:
							message = ts.Get(section.SectionName, section.Keys.Config.AskForSavingOfExistingBoard);
							break;
						case AskForSaveType.FromClose:
							message = ts.Get(section.SectionName, section.Keys.Config.AskForSavingOfBoard);
							break;
						default:
							break;
					}
				}
				MessageBoxResult result = MessageBox.Show(message, ts.Get(section.SectionName, section.Keys.Global.ApplicationTitle), MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Yes);
				if (result == MessageBoxResult.Cancel)
					e.Cancel = true;
				return result;
			}
			return MessageBoxResult.None;
		}

		/// <summary>
		/// True when at least one add-in reports a SettingsChanged value other than None.
		/// </summary>
		private bool HaveAddinsUnApplicatedUserChanges() {
			return dashboard.AddInDocking.AddInPaneCombinations.AddIns.Count(a => a.SettingsChanged != SettingsChanged.None) != 0;
		}
		#endregion
	}
}
