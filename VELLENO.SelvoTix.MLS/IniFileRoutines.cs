/*
 * Finds the IMSware.ini settings file and reads key/value pairs from one of its sections.
 * RetrieveSelvoTixIni probes a fixed list of folders and returns the first existing file path. One
 * of those folders comes from GetSelvoTixInstallPathFromRegistry. ReadSection then parses a file
 * line by line with the '='-splitting ReadLine extension defined next to TranslationSupport, and
 * neither method keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;

namespace VELLENO.SelvoTix.MLS
{
    public static class IniFileRoutines {
		/// <summary>
		/// Probes five locations in this order: the running executable's folder, the
		/// registry-derived install folder, USERPROFILE, ALLUSERSPROFILE and the parent of the
		/// system folder. Returns the first path that exists, or an empty string when none does.
		/// </summary>
		public static string RetrieveSelvoTixIni() {
            string fileName = @"\IMSware.ini";
            string pathNameToRetrieve = "";
            string pathToRetrieve = "";
            // Setting this to true shows a message box for every path that is probed and for the
            // final result.
            bool showMessages = false;
            
			if(showMessages) System.Windows.MessageBox.Show("Start .ini-Suche");
            
            //1. Application Directory
            pathNameToRetrieve = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + fileName;
			if (File.Exists(pathNameToRetrieve)) {
				pathToRetrieve = pathNameToRetrieve;
			}
			else {
				if (showMessages) System.Windows.MessageBox.Show("Nicht gefunden: " + pathNameToRetrieve);

                //2. HKLM\Software\Classes\CLSID\...\InProcServer32, CodeBase (Folder)
                pathNameToRetrieve = IniFileRoutines.GetSelvoTixInstallPathFromRegistry() + fileName;
				// If the registry lookup returned an empty string, only the file name with its
				// leading backslash is tested, and File.Exists resolves it against the root of the
				// current drive.
				if (File.Exists(pathNameToRetrieve)) {
					pathToRetrieve = pathNameToRetrieve;
				}
                if (pathToRetrieve == "") {
					if (showMessages) System.Windows.MessageBox.Show("Nicht gefunden: " + pathNameToRetrieve);
					
					//3. %USERPROFILE%\IMSware.ini
					pathNameToRetrieve = Environment.GetEnvironmentVariable("USERPROFILE") + fileName;
					if (File.Exists(pathNameToRetrieve)) {
						pathToRetrieve = pathNameToRetrieve;
					}
					else {
						if (showMessages) System.Windows.MessageBox.Show("Nicht gefunden: " + pathNameToRetrieve);

						//4. %ALLUSERSPROFILE%\IMSware.ini
						pathNameToRetrieve = Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + fileName;
						if (File.Exists(pathNameToRetrieve)) {
							pathToRetrieve = pathNameToRetrieve;
						}
                        else {
							if (showMessages) System.Windows.MessageBox.Show("Nicht gefunden: " + pathNameToRetrieve);
							
							//5. Standard OS Verzeichnis C:\Windows\System32\..\IMSware.ini
							DirectoryInfo di = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.System));
							// Parent of the system folder, e.g. C:\Windows\System32 gives
							// C:\Windows\IMSware.ini.
							pathNameToRetrieve = di.Parent.FullName + fileName;
							if (File.Exists(pathNameToRetrieve)) {
								pathToRetrieve = pathNameToRetrieve;
							}
							else {
								if (showMessages) System.Windows.MessageBox.Show("Nicht gefunden: " + pathNameToRetrieve);
							}
						}
					}
				}
			}
			
			if (showMessages) System.Windows.MessageBox.Show(pathToRetrieve == "" ? "ini nicht gefunden!" : "gefunden: " + pathToRetrieve);
						
			return pathToRetrieve;
		}
        /// <summary>
        /// Reads the CodeBase value of the COM class registration, first under the 32-bit registry
        /// view and then under the native one, and returns the folder of the registered file.
        /// Returns an empty string when neither key nor value exists or no candidate folder exists.
        /// </summary>
        public static string GetSelvoTixInstallPathFromRegistry() {
            string installPath = "";
            string installPath2;
            RegistryKey rkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\Wow6432Node\CLSID\{5066DA04-1CFF-35E7-BCAD-FAA33056B7DA}\InProcServer32");

            if (rkey == null)
                rkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\CLSID\{5066DA04-1CFF-35E7-BCAD-FAA33056B7DA}\InProcServer32");

            if (rkey != null && rkey.GetValue("CodeBase") != null) {
                string codeBase = rkey.GetValue("CodeBase").ToString().Substring(5);
                // remove useless part of registry value - file://

                if (codeBase.Substring(0, 3) == "///")
                    codeBase = codeBase.Substring(3); // remove useless part of registry value - file:///
                if (Directory.Exists(new FileInfo(codeBase).Directory.ToString()))
                    installPath = new FileInfo(codeBase).Directory.ToString();
                else {
                    // This fallback tests the CodeBase folder under the localized program files name.
                    installPath2 = new FileInfo(codeBase).Directory.ToString().Replace("Program Files", "Programme");      //with another System Language
                    if (Directory.Exists(installPath2))
                        installPath = installPath2;
                }
            }
            return installPath;
        }
        /// <summary>
        /// Returns null when the file is missing. Otherwise the result holds the section, under the
        /// caller's spelling, only if its header line was found. The header is matched
        /// case-insensitively, and reading stops at the next line that starts with '['. Keys are
        /// case-sensitive and not trimmed, so "key = v" stores "key " with " v".
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> ReadSection(string fileName, string section) {
            var result = new Dictionary<string, Dictionary<string, string>>();
            if (!File.Exists(fileName))
                return null;
            else {
                using (StreamReader file = new StreamReader(fileName, Encoding.GetEncoding(1252))) {
                    char separator = '=';
                    bool isInSection = false;
                    string[] splittedLine;
                    while (file.Peek() > -1) {
                        splittedLine = file.ReadLine(separator);
                        if (splittedLine.Count() > 0) {
                            if (isInSection && splittedLine[0].Count() > 0) {
                                if (splittedLine[0][0] == '[') {
                                    isInSection = false;
                                    break;
                                }
                                // A line without '=' adds an empty value only for a new key. A
                                // repeated key that has a value overwrites the earlier one. Text
                                // after a second unescaped '=' is dropped, so "a=b=c" stores "b".
                                if (!result[section].ContainsKey(splittedLine[0]))
                                    result[section].Add(splittedLine[0], (splittedLine.Count()) > 1 ? splittedLine[1] : "");
                                else if (splittedLine.Count() > 1)
                                    result[section][splittedLine[0]] = splittedLine[1];
                            }
                            if (splittedLine[0].ToUpper() == "[" + section.ToUpper() + "]") {
                                isInSection = true;
                                if (!result.ContainsKey(section))
                                    result.Add(section, new Dictionary<string, string>());
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
