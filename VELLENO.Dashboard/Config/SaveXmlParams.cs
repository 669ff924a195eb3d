namespace VELLENO.Dashboard.Config
{
    /// <summary>
    /// Class that stores the parameters for the save action for the dashboard.xml config file
    /// </summary>
    public class SaveXmlParams
    {
        /// <summary>
        /// Suppress error message box if setting save failed
        /// </summary>
        public bool SilentIfError;

        /// <summary>
        /// Suppress success message box if setting save succeeded
        /// </summary>
        public bool SilentIfSuccess;

        /// <summary>
        /// File is not existing and has to be created
        /// </summary>
        public bool NeedNewFile;

        /// <summary>
        /// Autosave file path
        /// </summary>
        public string AutosaveFilePath;

        /// <summary>
        /// Autosave is activate/deactivate
        /// </summary>
        public bool AutosaveActive;

        /// <summary>
        /// Set time interval of autosave
        /// </summary>
        public int AutosaveMinuteInterval;
    }
}
