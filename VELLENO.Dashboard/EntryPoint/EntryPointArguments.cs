/*
 * Holds the dashboard's startup arguments: connection and login data, board selection, rights,
 * edition, culture, owner window and placement. The constructor copies each parameter into a
 * field, converts the numeric rights value to the UserRights enum, and packs each coordinate pair
 * into a Point.
 */
using System;
using System.Windows;
using VELLENO.Dashboard.Structs.Editions;

namespace VELLENO.Dashboard.EntryPoint
{
    public class EntryPointArguments
    {
        public readonly string DataSource;
        public readonly string User;
        public readonly string Password;
        public readonly string Scheme;
        public readonly string SchemePassword;
        public readonly Int32 SessionId;
        public readonly Int32 Mandant;
        public readonly bool CreateNewBoard;
        public readonly Int32 XmlId;
        public readonly string XmlPath;
        public readonly UserRights UserRights;
        /// <summary>
        /// Unlike most fields, BoardIsReadonly and Edition are writable, so code holding these
        /// arguments can change them after construction.
        /// </summary>
        public bool BoardIsReadonly;
        public Edition Edition;
        public readonly bool CallFromCom;
        public readonly string CultureString;
        public readonly Int64 OwnerHandle;
        public readonly Point ScreenPosition;
        public readonly Point WindowSize;
        public readonly string IniFile;
        public Int64 ProcessHandle { get; set; }
        public readonly Int32 ObjId;
        public readonly string ProcId;

        public EntryPointArguments(string dataSource, string user, string password, string scheme, string schemePassword, Int32 sessionId,
            Int32 mandant, bool createNewBoard, Int32 xmlId, string xmlPath, Int32 userRights, bool boardIsReadonly, Edition edition, bool callFromCom,
            string cultureString, Int64 ownerHandle, int screenPositionX, int screenPositionY, int windowSizeX, int windowSizeY,
            string iniFile, Int64 processHandle, int objId, string procId)
        {
            // Used when parsing throws; Enum.Parse of a number string can also succeed with a
            // value that no named member defines.
            UserRights uRights = UserRights.None;
            try
            {
                uRights = (UserRights)Enum.Parse(typeof(UserRights),
                    userRights.ToString());
            }
            catch(Exception)
            {
            }

            DataSource = dataSource;
            User = user;
            Password = password;
            Scheme = scheme;
            SchemePassword = schemePassword;
            SessionId = sessionId;
            Mandant = mandant;
            CreateNewBoard = createNewBoard;
            XmlId = xmlId;
            XmlPath = xmlPath;
            UserRights = uRights;
            BoardIsReadonly = boardIsReadonly;
            Edition = edition;
            CallFromCom = callFromCom;
            CultureString = cultureString;
            OwnerHandle = ownerHandle;
            // Both pairs are stored as Point; for WindowSize, X carries the width argument and Y
            // the height, so 800 and 600 give Point(800, 600).
            ScreenPosition = new Point(screenPositionX, screenPositionY);
            WindowSize = new Point(windowSizeX, windowSizeY);
            IniFile = iniFile;
            ProcessHandle = processHandle;
            ObjId = objId;
            ProcId = procId;
        }

    }
}
