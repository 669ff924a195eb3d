/*
 * Carries connection and culture settings into TranslationSupport. Both constructors set the
 * server, database user and password. The first adds an explicit culture. The second adds a user
 * name instead and leaves Culture null, so TranslationSupport looks up that user's stored
 * language. The setters are private, so values are fixed once constructed.
 */
namespace VELLENO.SelvoTix.MLS
{
    public class TranslationSupportArguments {
        public string Culture { get; private set; }
        public string ServerName { get; private set; }
        public string SelvoTixUser { get; private set; }
        public string DbUser { get; private set; }
        public string Password { get; private set; }
        public string IniPath { get; private set; }

        private void SetNecessaryArguments(string serverName, string dbUser, string password) {
            ServerName = serverName;
            DbUser = dbUser;
            Password = password;
        }

        public TranslationSupportArguments(string serverName, string dbUser, string password, string culture) {
            SetNecessaryArguments(serverName, dbUser, password);
            Culture = culture;
        }
        public TranslationSupportArguments(string serverName, string dbUser, string password, bool needsCultureForUser, string selvoTixUser) {
            SetNecessaryArguments(serverName, dbUser, password);
            SelvoTixUser = selvoTixUser;
        }
    }
}
