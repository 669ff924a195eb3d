/*
 * Caches translated texts per section and fetches missing ones from an Oracle translation table,
 * whose column for the current culture holds the text. Entries are stored under lower-cased
 * section names with full keys of the form "section#key", and Get, FillWithDefaults and
 * ReadSection all share the sections dictionary. A lookup tries the cache, then the database, then
 * the .help/.tooltip twin key, and finally returns the lower-cased full key. ShowManual resolves a
 * manual root folder from the ini file or registry and opens a file named by the submodule table.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.IO;
using System.Linq;
using System.Windows;
using VELLENO.SelvoTix.Translation;
using System.Text.RegularExpressions;

namespace VELLENO.SelvoTix.MLS {
	public class TranslationSupport {
		private readonly char separator = '#';
		private readonly string translationTableName = "translation";
		private readonly string transkeyFieldName = "transkey";
		private readonly string transtypeFieldName = "transtype";
		private Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>();
		private string connString;
		private string manualRootDir = "";
		private bool rootDirLookupInIniFailed = false;
		private bool rootDirLookupInRegistryFailed = false;
		/// <summary>
		/// The mapped culture name, such as "de_DE", is used as the column name in the translation
		/// queries.
		/// </summary>
		public readonly string culture;

		public CustomTelerikLocalizationManager CustomTelerikLocalizationManager { get; private set; } 

		/// <summary>
		/// An explicit culture wins. Otherwise the user's LANG value is looked up, and with no user
		/// either the culture becomes "de_DE". The connection string is built before the user
		/// lookup because that lookup needs it.
		/// </summary>
		public TranslationSupport(TranslationSupportArguments arguments) {
			if (arguments.Culture != null && arguments.Culture.Count() > 0)
				culture = CultureStrings.GetDotNetStringForSelvoTixString(arguments.Culture);

			connString = "Data Source=" + arguments.ServerName + ";User ID=" + arguments.DbUser + ";Password=" + arguments.Password + ";Unicode=True";
			if (culture == null || culture.Count() == 0) {
				if (arguments.SelvoTixUser != null && arguments.SelvoTixUser.Count() > 0)
					culture = SelvoTixSessionRoutines.GetCultureForSelvoTixUser(arguments.SelvoTixUser, connString);
				else
					culture = "de_DE";
			}
		}

		public TranslationSupport(TranslationSupportArguments arguments, bool loadTelerikSection) : this(arguments){
			if (loadTelerikSection)
				InitializeTelerikSection();
		}

		/// <summary>
		/// Defaults never overwrite entries already cached for the section. Keys are lower-cased
		/// and prefixed, so section "Grid" with key "Title" stores "grid#title". Two keys that are
		/// equal apart from case make Add throw.
		/// </summary>
		public void FillWithDefaults(string section, Dictionary<string, string> keysAndValues) {
			var lowerSection = section.ToLower();
			var fullkeyValues = new Dictionary<string, string>();
			foreach (KeyValuePair<string, string> keyWithValue in keysAndValues)
				fullkeyValues.Add(lowerSection + separator + keyWithValue.Key.ToLower(), keyWithValue.Value);

			if (sections.ContainsKey(lowerSection)) {
				foreach (string keyWithSection in fullkeyValues.Keys) {
					if (!sections[lowerSection].ContainsKey(keyWithSection))
						sections[lowerSection].Add(keyWithSection, fullkeyValues[keyWithSection]);
				}
			}
			else
				sections.Add(lowerSection, fullkeyValues);
		}

		public void FillWithDefaults(Dictionary<string, string> fullkeysAndValues) {
			List<string> sectionsInFullkeysAndValues = new List<string>();
			
			foreach (KeyValuePair<string, string> keyWithValue in fullkeysAndValues) {
				// Only keys with a letter or digit on both sides of a '#' are taken. The section
				// is the text before the first '#', so "Grid#Title" goes to "grid" as
				// "grid#title".
				if (Regex.IsMatch(keyWithValue.Key, "[0-9a-zA-Z]" + separator + "[0-9a-zA-Z]")) {
					string section = keyWithValue.Key.Split(separator)[0].ToLower();
					if (!sections.ContainsKey(section))
						sections.Add(section, new Dictionary<string, string>());
					if (!sections[section].ContainsKey(keyWithValue.Key.ToLower()))
						sections[section].Add(keyWithValue.Key.ToLower(), keyWithValue.Value);
				}
			}
		}

		public string Get(string fullkey) {
			// A string that does not look like a full key is returned unchanged, without a lookup.
			if(!Regex.IsMatch(fullkey, "[0-9a-zA-Z]" + separator + "[0-9a-zA-Z]"))
				return fullkey;
			return GetTranslationWithFullkey(fullkey.Split(separator)[0], fullkey, 0);
		}

		public string Get(string section, string key) {
			return GetTranslationWithFullkey(section, section + separator + key, 0);
		}

		public string Get(string section, string key, string defaultValue) {
			string translation = GetTranslationWithFullkey(section, section + separator + key, 0);
			// A miss returns the lower-cased full key, so comparing with it tells a miss from a
			// hit and selects the default.
			return translation != (section + separator + key).ToLower() ? translation : defaultValue; 
		}

		/// <summary>
		/// Every call that misses the cache triggers a single-key database read, because keys that
		/// are not found are not remembered.
		/// </summary>
		private string GetTranslationWithFullkey(string section, string fullkey, int recursionLevel) {
			var lowerSection = section.ToLower();
			var lowerFullkey = fullkey.ToLower();
			if (sections.ContainsKey(lowerSection) && sections[lowerSection].ContainsKey(lowerFullkey))
				return sections[lowerSection][lowerFullkey];
			else {
				ReadTranslation(lowerSection, lowerFullkey, true);
				if (sections.ContainsKey(lowerSection) && sections[lowerSection].ContainsKey(lowerFullkey))
					return sections[lowerSection][lowerFullkey];
				else {
					string swappedFullkey = lowerFullkey;
					// recursionLevel limits the swap to one step: "form#name.help" tries
					// "form#name.tooltip", but the tooltip lookup does not swap back.
					if(recursionLevel < 1) {
						if(lowerFullkey.Length > 5 && lowerFullkey.Substring(lowerFullkey.Length - 5) == ".help")
							swappedFullkey = lowerFullkey.Substring(0, lowerFullkey.Length - 5) + ".tooltip";
						else if(lowerFullkey.Length > 8 && lowerFullkey.Substring(lowerFullkey.Length - 8) == ".tooltip")
							swappedFullkey = lowerFullkey.Substring(0, lowerFullkey.Length - 8) + ".help";
					}
					// A miss of the swapped key, too, returns this key, not the swapped one.
					if(swappedFullkey != lowerFullkey) {
						string swappedTranslation = GetTranslationWithFullkey(section, swappedFullkey, recursionLevel + 1);
						if(swappedTranslation != swappedFullkey)
							return swappedTranslation;
					}
				}
				return lowerFullkey;
			}
		}

		public void ReadSection(string section) {
			ReadTranslation(section.ToLower(), "", true);
		}

		public void ReadSection(string section, bool updateIfSectionExists) {
			ReadTranslation(section.ToLower(), "", updateIfSectionExists);
		}

		/// <summary>
		/// With updateIfSectionExists false, a section already in the cache is left untouched. An
		/// empty fullkey reads every row whose key starts with "section#", and otherwise only the
		/// exact key is read. Rows whose text has fewer than two characters are not stored. Caught
		/// database errors leave the cache as it was.
		/// </summary>
		private void ReadTranslation(string section, string fullkey, bool updateIfSectionExists) {
			if (section.Count() == 0 && fullkey.Count() == 0)
				return;
			if (!updateIfSectionExists && sections.ContainsKey(section))
				return;
			else if (!sections.ContainsKey(section))
				sections.Add(section, new Dictionary<string, string>());

			string command = "";
			string keyParameter = "";
			if (section.Count() > 0 && fullkey.Count() == 0) {
				command = "select " + transkeyFieldName + ", " + transtypeFieldName + ", " + culture + " from " + translationTableName + " where " + transkeyFieldName + " like :transkey";
				keyParameter = section + separator + "%";
			}
			else {
				command = "select " + transkeyFieldName + ", " + transtypeFieldName + ", " + culture + " from " + translationTableName + " where " + transkeyFieldName + "=:transkey";
				keyParameter = fullkey;
			}

			using (OracleConnection conn = new OracleConnection(connString)) {
				try {
					OracleCommand cmd = new OracleCommand(command, conn);
					cmd.Parameters.AddWithValue("transkey", keyParameter);
					conn.Open();
					OracleDataReader read = cmd.ExecuteReader();
					while (read.Read()) {
						try {
							// Rows are stored under the transkey as returned, and an existing
							// entry is overwritten by the database text.
							if (!sections[section].ContainsKey(read[transkeyFieldName].ToString())) {
								if (read[culture].ToString().Count() > 1)
									sections[section].Add(read[transkeyFieldName].ToString(), read[culture].ToString());
							}
							else if (read[culture].ToString().Count() > 1)
								sections[section][read[transkeyFieldName].ToString()] = read[culture].ToString();
						}
						catch (Exception) { 
						}
					}
					read.Dispose();
					conn.Close();
				}
				catch (OracleException)
				{ }
				catch (ArgumentException)
				{ }
                catch (InvalidOperationException)
				{ }
			}
		}

		/// <summary>
		/// Appends each key of the section to keys.txt and then each value to values.txt, both
		/// relative to the current working directory, reopening the file for every line.
		/// </summary>
		public void LogKeyValues(string section) {
			string lowerSection = section.ToLower();
			if (sections.ContainsKey(lowerSection)) {
				foreach (string key in sections[lowerSection].Keys) {
					StreamWriter sw = File.AppendText("keys.txt");
					sw.WriteLine(key);
					sw.Flush();
			sw.Close();
				}
				foreach (string val in sections[lowerSection].Values) {
					StreamWriter sw = File.AppendText("values.txt");
					sw.WriteLine(val);
					sw.Flush();
			sw.Close();
				}
			}
		}


		/// <summary>
		/// Seeds the section with the TelerikKeys defaults and then reads it from the database.
		/// That read overwrites existing keys and the defaults never do, so database texts take
		/// precedence. The manager is created last, with this instance and the section.
		/// </summary>
		private void InitializeTelerikSection()
		{
			var telerikSection = new TelerikSection();
			FillWithDefaults(telerikSection.SectionName, telerikSection.GetDefaults());
			ReadSection(telerikSection.SectionName);
			CustomTelerikLocalizationManager = new CustomTelerikLocalizationManager(this, telerikSection);
		}


		/// <summary>
		/// Returns true only when a manual root folder is known, a submodule row names an existing
		/// file, and that file has been started through the shell. MANUAL is preferred over
		/// HELP_FILE when it has more than one character, and with several rows the last one wins.
		/// </summary>
		public bool ShowManual(string main, string sub) {
			GetManualRootDir();
			if (manualRootDir != "") {
				string command = "select * from submodule where MAIN=:main and SUB=:sub";
				string manualName = "";
				using (OracleConnection conn = new OracleConnection(connString)) {
					try {
						OracleCommand cmd = new OracleCommand(command, conn);
						cmd.Parameters.AddWithValue("main", (object)main ?? DBNull.Value);
						cmd.Parameters.AddWithValue("sub", (object)sub ?? DBNull.Value);
						conn.Open();
						OracleDataReader read = cmd.ExecuteReader();
						while (read.Read()) {
							try {
								if (read["MANUAL"].ToString().Count() > 1)
									manualName = manualRootDir + @"\" + read["MANUAL"].ToString();
								else if (read["HELP_FILE"].ToString().Count() > 1)
									manualName = manualRootDir + @"\" + read["HELP_FILE"].ToString();
							}
							catch (Exception)
							{ }
						}
						read.Dispose();
						conn.Close();
					}
					catch (OracleException)
					{ }
                    catch (ArgumentException)
                    { }
                    catch (InvalidOperationException)
                    { }
				}
				if (manualName != "")
					if (File.Exists(manualName)) {
						System.Diagnostics.Process.Start(manualName);
						return true;
					}
					else
						return false;
				else
					return false;
			}
			return false;
		}

        /// <summary>
        /// Tries the hlp_path value of the [HLP] ini section first, then the registry install
        /// folder plus "/RESOURCES/Manuals". A found folder is kept in manualRootDir. A source
        /// whose folder does not exist is marked failed and is not tried again. An ini file without
        /// the key is not marked, so it is read again on the next call.
        /// </summary>
        private void GetManualRootDir() {
            if (manualRootDir == "" && !rootDirLookupInIniFailed) {
                LookForManualRootPathInIni();
                if (manualRootDir != "" && !Directory.Exists(manualRootDir)) {
                    manualRootDir = "";
                    rootDirLookupInIniFailed = true;
                }
            }
            if (manualRootDir == "" && !rootDirLookupInRegistryFailed) {
                manualRootDir = IniFileRoutines.GetSelvoTixInstallPathFromRegistry();
                manualRootDir += "/RESOURCES/Manuals";
                if (!Directory.Exists(manualRootDir)) {
                    manualRootDir = "";
                    rootDirLookupInRegistryFailed = true;
                }
            }
        }
        private void LookForManualRootPathInIni() {
            string path = IniFileRoutines.RetrieveSelvoTixIni();
            if (path != "") {
                string section = "HLP";
                string value = "hlp_path";
                var result = IniFileRoutines.ReadSection(path, section);
                if (result != null && result.ContainsKey(section) && result[section].ContainsKey(value))
                    manualRootDir = result[section][value];
            }
        }
	}

	static class StreamReaderExtentions {
		/// <summary>
		/// Splits a line on separator and treats a backslash before it as an escape: "a=b\=c"
		/// becomes "a=b\#c" internally and then yields "a" and "b=c".
		/// </summary>
		internal static string[] ReadLine(this StreamReader reader, char separator) {
			string value = reader.ReadLine();
			value = value.Replace(@"\" + separator, @"\#");
			string[] splittedValue = value.Split(separator);
			string toReplace = separator.ToString();
			for(int i=0; i<splittedValue.Length; i++)
				splittedValue[i] = splittedValue[i].Replace(@"\#", toReplace);
			return splittedValue;
		}
	}
}
