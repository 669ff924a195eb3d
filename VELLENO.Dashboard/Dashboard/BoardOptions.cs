using System.Collections.Generic;

namespace VELLENO.Dashboard.Dashboard
{
    /// <summary>
    /// The board's own options as read from and written to the board file, by group; each value is
    /// kept as text under its setting name.
    /// </summary>
    public class BoardOptions
    {
        public Dictionary<string, string> Layout { get; private set; }
        public Dictionary<string, string> Account { get; private set; }
        public Dictionary<string, string> Autosave { get; private set; }
        public Dictionary<string, string> ConfigButton { get; private set; }

        public BoardOptions()
        {
            Layout = new Dictionary<string, string>();
            Account = new Dictionary<string, string>();
            Autosave = new Dictionary<string, string>();
            ConfigButton = new Dictionary<string, string>();
        }
    }
}
