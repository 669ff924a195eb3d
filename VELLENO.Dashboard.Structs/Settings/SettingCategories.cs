/*
 * Holds three flags that choose whether the main, SQL and refresh settings categories are shown.
 */
namespace VELLENO.Dashboard.Structs.Settings
{
    public class SettingCategories
    {
        private bool _MainSetting;
        public bool ShowMain
        {
            get { return _MainSetting; }
            set { _MainSetting = value; }
        }

        private bool _SqlSetting;
        public bool ShowSql
        {
            get { return _SqlSetting; }
            set { _SqlSetting = value; }
        }

        private bool _RefreshSetting;
        public bool ShowRefresh
        {
            get { return _RefreshSetting; }
            set { _RefreshSetting = value; }
        }

        /// <summary>
        /// Every category starts visible, so callers only need to switch off the ones they want
        /// hidden after construction.
        /// </summary>
        public SettingCategories()
        {
            ShowMain = true;
            ShowSql = true;
            ShowRefresh = true;
        }
    }
}
