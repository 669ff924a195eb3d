/*
 * Holds the dashboard's runtime configuration: the config file path, group ID, current file and
 * directory, autosave settings, a queue of recent dashboards and flags that limit writing. Every
 * assignment to ConfigFile invokes the ConfigFileChanged delegate. That includes the initial empty
 * value set in the constructor and ResetConfigFile. The Viewer edition starts read-only, and every
 * other edition starts writable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VELLENO.Dashboard.License;
using VELLENO.Dashboard.Docking;
using VELLENO.Dashboard.Contracts.Viewable;
using VELLENO.Dashboard.Structs;
using VELLENO.Dashboard.Structs.Editions;
using VELLENO.Dashboard.Structs.Settings;
using VELLENO.Dashboard.Structs.AddinSelectUI;

namespace VELLENO.Dashboard.Config
{
    class ConfigInfo
    {
        #region Vars

        private string configFile;
        /// <summary>
        /// Starts as an empty lambda so the ConfigFile setter can call it without a null check.
        /// Because it is a public field, assigning null to it would make that call throw.
        /// </summary>
        public Action ConfigFileChanged = () => { };

        private int _xmlID;

        /// <summary>
        /// this is the ID of the Add-in group (stored in config or macro file)
        /// </summary>
        public int XmlID
        {
            get { return _xmlID; }
            set { _xmlID = value; }
        }

        private string _currentFile;

        public string currentFile
        {
            get { return _currentFile; }
            set { _currentFile = value; }
        }

        private string _currentDir;

        public string currentDir
        {
            get { return _currentDir; }
            set { _currentDir = value; }
        }

        private bool _autosaveActive;

        public bool AutosaveActive
        {
            get { return _autosaveActive; }
            set { _autosaveActive = value; }
        }

        private int _autosaveMinuteInterval;

        public int AutosaveMinuteInterval
        {
            get { return _autosaveMinuteInterval; }
            set { _autosaveMinuteInterval = value; }
        }

        private string _autosaveFilePath;

        public string AutosaveFilePath
        {
            get { return _autosaveFilePath; }
            set { _autosaveFilePath = value; }
        }

        /// <summary>
        /// A non-generic Queue, so items come back as object and callers must cast them. Items
        /// leave in first-in, first-out order.
        /// </summary>
        private Queue _lastDashboards;

        public Queue LastDashboards
        {
            get { return _lastDashboards; }
            set { _lastDashboards = value; }
        }

        private bool _isReadOnly;

        /// <summary>
        /// With this flag I can block all write actions.
        /// </summary>
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set { _isReadOnly = value; }
        }

        private bool _saveOnlyConnectToXml;

        public bool SaveOnlyConnectToXml
        {
            get { return _saveOnlyConnectToXml; }
            set { _saveOnlyConnectToXml = value; }
        }

        #endregion

        #region Constructors

        public ConfigInfo(Edition edition)
        {
            XmlID = 0;
            // Goes through the property, so ConfigFileChanged fires during construction, while
            // only the default empty lambda is attached.
            ConfigFile = "";

            currentDir = "";
            currentFile = "";

            SaveOnlyConnectToXml = false;

            AutosaveActive = false;
            AutosaveFilePath = "";
            // Defaults to 10 minutes and keeps that value even while autosave is inactive.
            AutosaveMinuteInterval = 10;

            LastDashboards = new Queue();

            if (edition == Edition.Viewer)
                IsReadOnly = true;
            else
                IsReadOnly = false;
            
        }

        #endregion

        #region Event handler
        public string ConfigFile
        {
            get { return configFile; }
            set
            {
                // The value is stored before the notification so handlers reading ConfigFile see
                // the new path. There is no equality check, so assigning the same path notifies
                // again.
                configFile = value;
                ConfigFileChanged();
            }
        }

        public void ResetConfigFile()
        {
            // Uses the property, so resetting also raises ConfigFileChanged.
            ConfigFile = "";
        }

        #endregion Event handler
    }
}
