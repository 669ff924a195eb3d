/*
 * Loads user-interface labels from a language-specific message file and returns them by section
 * and key. The constructor fixes the file path. The folder comes from message_path in the [MLS]
 * section of the given ini file, or else from RESOURCES\MSG beside the executing assembly, and a
 * culture-dependent file name is appended. ReadSection and FillSection then fill the shared
 * sections dictionary that GetUiLabel reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace VELLENO.SelvoTix.MLS
{
	public class MlsSupport {
		private string fileName = "";
		private readonly string germanFile = "SelvoTix_D.mls";
		private readonly string frenchFile = "SelvoTix_F.mls";
		private readonly string englishFile = "SelvoTix_GB.mls";
		private readonly string italianFile = "SelvoTix_I.mls";
		private Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>();
		private readonly bool callFromCom = true;
		
		public MlsSupport(string culture, string iniFile) {
			RetrieveMlsPath(iniFile);
			if (fileName == "")
				RetrieveMLlsPathFromNewStandardLocation();
			if (fileName != "")
				RetrieveMlsFile(culture);
		}

		/// <summary>
		/// Replaces any existing entries of the section as a whole rather than merging them.
		/// </summary>
		public void FillSection(string section, Dictionary<string, string> keyValues) {
            if (sections.ContainsKey(section))
                sections[section] = keyValues;
            else
                sections.Add(section, keyValues);
        }

		/// <summary>
		/// A missing section or key returns the key itself, so an unknown label shows its key.
		/// </summary>
		public string GetUiLabel(string section, string key) {
			if (sections.ContainsKey(section) && sections[section].ContainsKey(key))
				return sections[section][key];
			return key;
		}

		/// <summary>
		/// The [MLS] header and the message_path key must match exactly, including case. Once the
		/// header has been seen, the first message_path line below it is taken, even if it sits
		/// under a later header.
		/// </summary>
		private void RetrieveMlsPath(string iniFile) {
			if(!File.Exists(iniFile))return;
			
			using(StreamReader file = new StreamReader(iniFile, Encoding.GetEncoding(1252))){
				char separator = '=';
				bool isInMlsSection = false;
				string[] splittedLine;
				while (file.Peek() > -1) {
					splittedLine = file.ReadLine(separator);
					if (splittedLine.Count() > 0) {
						if (isInMlsSection && splittedLine[0] == "message_path" && splittedLine.Count() > 1) {
							fileName = splittedLine[1];
							break;
						}
						if (splittedLine[0] == "[MLS]")
							isInMlsSection = true;
					}
				}
			}
		}

		private void RetrieveMLlsPathFromNewStandardLocation() {
			if(callFromCom)
				fileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			else
				fileName = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);			
			fileName += @"\RESOURCES\MSG";
		}

		/// <summary>
		/// Only short codes and hyphenated forms select a file. An underscore form such as "de_DE",
		/// or "EN-GB", matches none and leaves fileName as the folder, so ReadSection finds no file
		/// and reads nothing. A null culture throws here.
		/// </summary>
		private void RetrieveMlsFile(string culture) {
				if (culture.ToUpper() == "D" || culture.ToUpper() == "DE" || culture.ToUpper() == "DE-DE" || culture.ToUpper() == "DE-CH")
					fileName = fileName + @"\" + germanFile;
				else if (culture.ToUpper() == "F" || culture.ToUpper() == "FR" || culture.ToUpper() == "FR-FR" || culture.ToUpper() == "FR-CH")
					fileName = fileName + @"\" + frenchFile;
				else if (culture.ToUpper() == "GB" || culture.ToUpper() == "EN" || culture.ToUpper() == "EN-US" || culture.ToUpper() == "EN-EN")
					fileName = fileName + @"\" + englishFile;
				else if (culture.ToUpper() == "I" || culture.ToUpper() == "IT" || culture.ToUpper() == "IT-IT" || culture.ToUpper() == "IT-CH")
					fileName = fileName + @"\" + italianFile;
			File.Exists(fileName);

		}
		
		/// <summary>
		/// Merges the section's lines into the sections dictionary. New keys are added, and keys
		/// already present, including ones set by FillSection, are overwritten when the line has a
		/// value. Parsing matches IniFileRoutines.ReadSection and stops at the next '[' line.
		/// </summary>
		public void ReadSection(string section) {
			if (!File.Exists(fileName))
				return;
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
								if (!sections[section].ContainsKey(splittedLine[0]))
									if (splittedLine.Count() > 1)
										sections[section].Add(splittedLine[0], splittedLine[1]);
									else
										sections[section].Add(splittedLine[0], "");
								else if (splittedLine.Count() > 1)
									sections[section][splittedLine[0]] = splittedLine[1];
							}
							if (splittedLine[0].ToUpper() == "[" + section.ToUpper() + "]") {
								isInSection = true;
								if (!sections.ContainsKey(section))
									sections.Add(section, new Dictionary<string, string>());
							}
						}
					}
				}
			}
		}
	}
}
