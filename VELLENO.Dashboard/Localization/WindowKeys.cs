/*
 * Supplies the dashboard's user-interface text in English and German, looked up by string keys.
 * Each class pairs readonly string fields, whose values serve as lookup keys, with a GetKeys
 * method that builds a new dictionary from those keys to display text for the requested culture.
 * GetKeys chooses English only when the culture name upper-cases to EN_GB or EN-GB, and falls back
 * to German for every other name. Both branches of each method must therefore hold the same keys,
 * or a lookup in the other language fails. The classes share no state: a caller creates an
 * instance, reads a key field and indexes the dictionary returned by GetKeys with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace VELLENO.Dashboard.Localization {
    /// <summary>
    /// Liefert die Vocabulary key name und descriptions für die Fehlermeldungen bezüglich der Express-Limitierung
    /// </summary>
    public class ExpressMessageKeys {
        /// <summary>
        /// Key for the message shown when the four-visualization limit is reached. Like every key
        /// here it is a readonly instance field, not a const or static member, so a caller needs an
        /// instance of the class to read it. Its value is also the dictionary key in both language
        /// branches of GetKeys.
        /// </summary>
        public readonly string OnlyFourVisualizations = "ExpressMessageKeys.OnlyFourVisualizations";
        /// <summary>
        /// Key for the sentence that introduces where versions without the limit can be found. Its
        /// text ends with a colon in both languages and is placed directly before the Url entry in
        /// both dictionaries.
        /// </summary>
        public readonly string NotLimitedVersions = "ExpressMessageKeys.NotLimitedVersions";
        /// <summary>
        /// Key for the web address. Both language branches map it to the same address, so only the
        /// text around it changes with the culture.
        /// </summary>
        public readonly string Url = "ExpressMessageKeys.Url";

        /// <summary>
        /// Builds a new dictionary on each call, so a caller may change the returned entries
        /// without affecting any later call. The culture argument must not be null: ToUpper is
        /// called on it directly, and a null value throws NullReferenceException before either
        /// dictionary is built.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture) {
            // Accepts both spellings of the British English name, with underscore or hyphen, after
            // upper-casing. For example, "en-gb" becomes "EN-GB" and selects English. "en-US"
            // becomes "EN-US", matches neither comparison and falls through to the German texts,
            // as do "de-DE" and an empty string.
            if (culture.ToUpper() == "EN_GB" || culture.ToUpper() == "EN-GB")
                return new Dictionary<string, string>() {
                    { OnlyFourVisualizations,   "The express version is limited to a maximum of four visualizations!"  },
                    { NotLimitedVersions,       "Versions without limitations are available at:"                        },
                    { Url,                      "http://www.vendor.example/dashboard/"                                  }
                };
            else return new Dictionary<string, string>() {
                    { OnlyFourVisualizations,   "In der Expressversion können nur vier Anzeigen erstellt werden!"       },
                    { NotLimitedVersions,       "Versionen ohne Einschränkungen finden Sie unter:"                      },
                    { Url,                      "http://www.vendor.example/dashboard/"                                  }
                };
        }
    }

    /// <summary>
    /// Liefert die Vocabulary key name und descriptions für die GlobalConnectionsView
    /// </summary>
    public class GlobalConnectionKeys {
        /// <summary>
        /// Key for the heading of the standard connection section. All six key strings in this
        /// class differ from one another, and the collection initializer in GetKeys relies on that:
        /// adding an entry whose key is already present throws ArgumentException while the
        /// dictionary is being built.
        /// </summary>
        public readonly string StandardConnection = "GlobalConnectionKeys.StandardConnection";
        /// <summary>
        /// StandardConnectionExplanation and StandardConnectionExplanation2 give the two sentences
        /// of explanation under the heading. The numeric suffix only tells the second sentence
        /// apart from the first.
        /// </summary>
        public readonly string StandardConnectionExplanation = "GlobalConnectionKeys.StandardConnectionExplanation";
        /// <summary>
        /// In English the second explanation points to the settings, where each add-in's connection
        /// can be changed. The German text says the same about the data source.
        /// </summary>
        public readonly string StandardConnectionExplanation2 = "GlobalConnectionKeys.StandardConnectionExplanation2";
        /// <summary>
        /// SetForAllAddins and SetForAllAddins2 are the first and second halves of one sentence.
        /// The English first half ends with "using", and the second half continues with "the
        /// standard connection at the moment.", so the two must be shown in this order to read
        /// correctly.
        /// </summary>
        public readonly string SetForAllAddins = "GlobalConnectionKeys.SetForAllAddins";
        /// <summary>
        /// The second half finishes the sentence begun by SetForAllAddins in both languages. The
        /// German halves split the sentence at "die" in the same way.
        /// </summary>
        public readonly string SetForAllAddins2 = "GlobalConnectionKeys.SetForAllAddins2";
        /// <summary>
        /// Key for the confirmation after the standard connection has been updated. It is the last
        /// of the six entries in each branch.
        /// </summary>
        public readonly string StandardConnectionWasSet = "GlobalConnectionKeys.StandardConnectionWasSet";

        /// <summary>
        /// Uses the same culture rule as the other GetKeys methods: only EN_GB or EN-GB after
        /// upper-casing selects English. A null culture throws before either dictionary is built,
        /// and each call returns a new six-entry dictionary.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture) {
            // "en_gb" upper-cases to "EN_GB" and matches the first comparison. When the first
            // comparison fails, the second upper-cases the culture again before comparing it to
            // "EN-GB".
            if (culture.ToUpper() == "EN_GB" || culture.ToUpper() == "EN-GB")
                return new Dictionary<string, string>() {
                    { StandardConnection,               "Standard connection of the IMSware.Dashboard."                     }, 
                    { StandardConnectionExplanation,    "Will be used by every newly added Add-in."                         },
                    { StandardConnectionExplanation2,   "You can customize the Addins' connections in 'Settings'"          },  
                    { SetForAllAddins,                  "Update every Add-in that is using"                                 },
                    { SetForAllAddins2,                 "the standard connection at the moment."                            },          
                    { StandardConnectionWasSet,         "Standard connection has been updated!"                             }
                };
            else return new Dictionary<string, string>() {
                    { StandardConnection,               "Standard-Datenquelle für das IMSware.Dashboard."                   }, 
                    { StandardConnectionExplanation,    "Wird von hinzugefügten Add-ins in der Grundeinstellung verwendet." },
                    { StandardConnectionExplanation2,   "In den Einstellungen jedes Add-ins kann die Datenquelle angepasst werden."  },  
                    { SetForAllAddins,                  "Für alle Anzeigen setzen, die momentan die"                        },
                    { SetForAllAddins2,                 "Standard-Datenquelle verwenden."                                   },         
                    { StandardConnectionWasSet,         "Standard-Datenquelle wurde gesetzt!"                               }
                };
        }
    }

    /// <summary>
    /// Liefert die Vocabulary key name und descriptions für die GlobalConnectionsOnlyView
    /// </summary>
    public class GlobConnOnlyKeys {
        /// <summary>
        /// The only key of this class. Both branches map it to a settings caption, and the German
        /// and English captions differ only in the word for settings.
        /// </summary>
        public readonly string IMSwareDashboardSettings = "GlobConnOnlyKeys.IMSwareDashboardSettings";

        /// <summary>
        /// Returns a one-entry dictionary, built anew on every call. A null culture throws
        /// NullReferenceException at ToUpper.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture) {
            // Any culture other than the two British English spellings, including "en-US" or "EN",
            // gets the German caption.
            if (culture.ToUpper() == "EN_GB" || culture.ToUpper() == "EN-GB")
                return new Dictionary<string, string>() {
                    { IMSwareDashboardSettings,         "IMSware.Dashboard Settings"                                        }
                };
            else return new Dictionary<string, string>() {
                    { IMSwareDashboardSettings,         "IMSware.Dashboard Einstellungen"                                   }
                };
        }
    }

    /// <summary>
    /// Liefert die Vocabulary key name und descriptions für die Commands
    /// </summary>
    public class CommandKeys {
        /// <summary>
        /// The command keys come in groups of three: Label holds the short caption, TooltipTitle
        /// the tooltip heading and Tooltip the tooltip body. This group is for creating a new
        /// add-in.
        /// </summary>
        public readonly string AddInNewLabel = "CommandKeys.AddInNewLabel";
        /// <summary>
        /// The tooltip heading here repeats the action together with the word Add-in, "New Add-in"
        /// or "Neues Add-in", while the label stays one word.
        /// </summary>
        public readonly string AddInNewTooltipTitle = "CommandKeys.AddInNewTooltipTitle";
        public readonly string AddInNewTooltip = "CommandKeys.AddInNewTooltip";
        /// <summary>
        /// The Copy group's tooltip texts describe the result as a new add-in that copies the
        /// selected one.
        /// </summary>
        public readonly string AddInCopyLabel = "CommandKeys.AddInCopyLabel";
        public readonly string AddInCopyTooltipTitle = "CommandKeys.AddInCopyTooltipTitle";
        public readonly string AddInCopyTooltip = "CommandKeys.AddInCopyTooltip";
        /// <summary>
        /// The Delete group acts on the selected add-in, as both tooltips state.
        /// </summary>
        public readonly string AddInDeleteLabel = "CommandKeys.AddInDeleteLabel";
        public readonly string AddInDeleteTooltipTitle = "CommandKeys.AddInDeleteTooltipTitle";
        public readonly string AddInDeleteTooltip = "CommandKeys.AddInDeleteTooltip";
        /// <summary>
        /// The SaveAs group is labelled Export in both languages, not "Save as", and its tooltip
        /// describes writing the selected add-in to a file.
        /// </summary>
        public readonly string AddInSaveAsLabel = "CommandKeys.AddInSaveAsLabel";
        public readonly string AddInSaveAsTooltipTitle = "CommandKeys.AddInSaveAsTooltipTitle";
        public readonly string AddInSaveAsTooltip = "CommandKeys.AddInSaveAsTooltip";
        /// <summary>
        /// The Load group is labelled Import in both languages and is the counterpart of the SaveAs
        /// group above: it reads an add-in from a file.
        /// </summary>
        public readonly string AddInLoadLabel = "CommandKeys.AddInLoadLabel";
        public readonly string AddInLoadTooltipTitle = "CommandKeys.AddInLoadTooltipTitle";
        public readonly string AddInLoadTooltip = "CommandKeys.AddInLoadTooltip";
        /// <summary>
        /// The ChangesSave group's label is Apply or Anwenden. In German, the tooltip title repeats
        /// the label word.
        /// </summary>
        public readonly string ChangesSaveLabel = "CommandKeys.ChangesSaveLabel";
        public readonly string ChangesSaveTooltipTitle = "CommandKeys.ChangesSaveTooltipTitle";
        public readonly string ChangesSaveTooltip = "CommandKeys.ChangesSaveTooltip";
        /// <summary>
        /// In the ChangesCancel group, the English tooltip says it cancels changes since the last
        /// apply. The German tooltip says it discards all changes to the add-in's settings.
        /// </summary>
        public readonly string ChangesCancelLabel = "CommandKeys.ChangesCancelLabel";
        public readonly string ChangesCancelTooltipTitle = "CommandKeys.ChangesCancelTooltipTitle";
        public readonly string ChangesCancelTooltip = "CommandKeys.ChangesCancelTooltip";
        /// <summary>
        /// In the Check group, the tooltip title repeats the label word in both languages. The
        /// German tooltip adds that the changes are checked against the validity rules.
        /// </summary>
        public readonly string AddInCheckLabel = "CommandKeys.AddInCheckLabel";
        public readonly string AddInCheckTooltipTitle = "CommandKeys.AddInCheckTooltipTitle";
        public readonly string AddInCheckTooltip = "CommandKeys.AddInCheckTooltip";
        /// <summary>
        /// From here on, the groups concern the dashboard as a whole: new, save, save as, load,
        /// options, theme, data and info. The German label for new is the same word as the
        /// add-in's.
        /// </summary>
        public readonly string DashboardNewLabel = "CommandKeys.DashboardNewLabel";
        public readonly string DashboardNewTooltipTitle = "CommandKeys.DashboardNewTooltipTitle";
        public readonly string DashboardNewTooltip = "CommandKeys.DashboardNewTooltip";
        /// <summary>
        /// Dashboard Save and SaveAs are separate groups. According to their tooltip texts, only
        /// SaveAs writes to a file.
        /// </summary>
        public readonly string DashboardSaveLabel = "CommandKeys.DashboardSaveLabel";
        public readonly string DashboardSaveTooltipTitle = "CommandKeys.DashboardSaveTooltipTitle";
        public readonly string DashboardSaveTooltip = "CommandKeys.DashboardSaveTooltip";
        public readonly string DashboardSaveAsLabel = "CommandKeys.DashboardSaveAsLabel";
        public readonly string DashboardSaveAsTooltipTitle = "CommandKeys.DashboardSaveAsTooltipTitle";
        public readonly string DashboardSaveAsTooltip = "CommandKeys.DashboardSaveAsTooltip";
        /// <summary>
        /// The Load group's German tooltip speaks of a dashboard saved earlier.
        /// </summary>
        public readonly string DashboardLoadLabel = "CommandKeys.DashboardLoadLabel";
        public readonly string DashboardLoadTooltipTitle = "CommandKeys.DashboardLoadTooltipTitle";
        public readonly string DashboardLoadTooltip = "CommandKeys.DashboardLoadTooltip";
        /// <summary>
        /// In the Options group, the tooltip title repeats the label in both languages.
        /// </summary>
        public readonly string DashboardOptionsLabel = "CommandKeys.DashboardOptionsLabel";
        public readonly string DashboardOptionsTooltipTitle = "CommandKeys.DashboardOptionsTooltipTitle";
        public readonly string DashboardOptionsTooltip = "CommandKeys.DashboardOptionsTooltip";
        /// <summary>
        /// The Theme group appears as Aussehen in German, and its tooltip is about changing the
        /// dashboard's appearance.
        /// </summary>
        public readonly string DashboardThemeLabel = "CommandKeys.DashboardThemeLabel";
        public readonly string DashboardThemeTooltipTitle = "CommandKeys.DashboardThemeTooltipTitle";
        public readonly string DashboardThemeTooltip = "CommandKeys.DashboardThemeTooltip";
        /// <summary>
        /// The Data group is labelled Database. Its English tooltip covers new and existing
        /// add-ins, while the German one mentions only new add-ins.
        /// </summary>
        public readonly string DashboardDataLabel = "CommandKeys.DashboardDataLabel";
        public readonly string DashboardDataTooltipTitle = "CommandKeys.DashboardDataTooltipTitle";
        public readonly string DashboardDataTooltip = "CommandKeys.DashboardDataTooltip";
        /// <summary>
        /// The Info group is followed by seven caption keys for version, license, contact,
        /// validity, company, address and current board.
        /// </summary>
        public readonly string DashboardInfoLabel = "CommandKeys.DashboardInfoLabel";
        public readonly string DashboardInfoTooltipTitle = "CommandKeys.DashboardInfoTooltipTitle";
        public readonly string DashboardInfoTooltip = "CommandKeys.DashboardInfoTooltip";
        /// <summary>
        /// The seven DashboardInfo keys from Version to CurrentDashboard map to captions that each
        /// end with a colon in both languages. These keys have no tooltip triple of their own.
        /// </summary>
        public readonly string DashboardInfoVersion = "CommandKeys.DashboardInfoVersion";
        public readonly string DashboardInfoLicense = "CommandKeys.DashboardInfoLicense";
        public readonly string DashboardInfoContact = "CommandKeys.DashboardInfoContact";
        /// <summary>
        /// The ValidTo caption is "Valid till:" in English and "Gültig bis:" in German.
        /// </summary>
        public readonly string DashboardInfoValidTo = "CommandKeys.DashboardInfoValidTo";
        public readonly string DashboardInfoLicenseCompany = "CommandKeys.DashboardInfoLicenseCompany";
        public readonly string DashboardInfoAddress = "CommandKeys.DashboardInfoAddress";
        public readonly string DashboardInfoCurrentDashboard = "CommandKeys.DashboardInfoCurrentDashboard";
        /// <summary>
        /// In the Handbook group, the English and German texts call it Help and refer to the online
        /// help.
        /// </summary>
        public readonly string HandbookLabel = "CommandKeys.HandbookLabel";
        public readonly string HandbookTooltipTitle = "CommandKeys.HandbookTooltipTitle";
        public readonly string HandbookTooltip = "CommandKeys.HandbookTooltip";


        /// <summary>
        /// Builds the largest dictionary in the file, one entry per field of the class in each
        /// language, and both branches list the keys in the same order. A key added to only one
        /// branch makes indexing the other culture's dictionary throw KeyNotFoundException. A new
        /// instance is returned on each call.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture) {
            // Uses the same culture test as the other classes: any name that does not upper-case
            // to EN_GB or EN-GB, such as "de-AT", "en" or "en-US", gets the German dictionary.
            if (culture.ToUpper() == "EN_GB" || culture.ToUpper() == "EN-GB")
                return new Dictionary<string, string>() {
                    { AddInNewLabel,                    "New"                                                                                              },
                    { AddInNewTooltipTitle,             "New Add-in"                                                                                       },
                    { AddInNewTooltip,                  "Creates a new Add-in."                                                                            },
                    { AddInCopyLabel,                   "Copy"                                                                                             },
                    { AddInCopyTooltipTitle,            "Copy Add-in"                                                                                      },
                    { AddInCopyTooltip,                 "Creates a new Add-in as a copy of the selected Add-in."                                           },
                    { AddInDeleteLabel,                 "Delete"                                                                                           },
                    { AddInDeleteTooltipTitle,          "Delete Add-in"                                                                                    },
                    { AddInDeleteTooltip,               "Deletes the selected Add-in."                                                                     },
                    { AddInSaveAsLabel,                 "Export"                                                                                           },
                    { AddInSaveAsTooltipTitle,          "Export Add-in"                                                                                    },
                    { AddInSaveAsTooltip,               "Exports the selected Add-in to a file."                                                           },
                    { AddInLoadLabel,                   "Import"                                                                                           },
                    { AddInLoadTooltipTitle,            "Import Add-in"                                                                                    },
                    { AddInLoadTooltip,                 "Imports an Add-in from a file."                                                                   },
                    { ChangesSaveLabel,                 "Apply"                                                                                            },
                    { ChangesSaveTooltipTitle,          "Apply Changes"                                                                                    },
                    { ChangesSaveTooltip,               "Applies your changes to the Dashboard."                                                           },
                    { ChangesCancelLabel,               "Cancel"                                                                                           },
                    { ChangesCancelTooltipTitle,        "Cancel Changes"                                                                                   },
                    { ChangesCancelTooltip,             "Cancels all changes since the last 'apply'."                                                      },
                    { AddInCheckLabel,                  "Check"                                                                                            },
                    { AddInCheckTooltipTitle,           "Check"                                                                                            },
                    { AddInCheckTooltip,                "Checks the changes."                                                                              },
                    { DashboardNewLabel,                "New"                                                                                              },
                    { DashboardNewTooltipTitle,         "New Dashboard"                                                                                    },
                    { DashboardNewTooltip,              "Creates a new, empty Dashboard."                                                                  },
                    { DashboardSaveLabel,               "Save"                                                                                             },
                    { DashboardSaveTooltipTitle,        "Save Dashboard"                                                                                   },
                    { DashboardSaveTooltip,             "Saves the Dashboard."                                                                             },
                    { DashboardSaveAsLabel,             "Save as"                                                                                          },
                    { DashboardSaveAsTooltipTitle,      "Save Dashboard as"                                                                                },
                    { DashboardSaveAsTooltip,           "Saves the Dashboard to a file."                                                                   },
                    { DashboardLoadLabel,               "Load"                                                                                             },
                    { DashboardLoadTooltipTitle,        "Load Dashboard"                                                                                   },
                    { DashboardLoadTooltip,             "Loads a Dashboard."                                                                               },
                    { DashboardOptionsLabel,            "Options"                                                                                          },
                    { DashboardOptionsTooltipTitle,     "Options"                                                                                          },
                    { DashboardOptionsTooltip,          "Options specific to the Dashboard."                                                               },
                    { DashboardThemeLabel,              "Theme"                                                                                            },
                    { DashboardThemeTooltipTitle,       "Theme"                                                                                            },
                    { DashboardThemeTooltip,            "Applies a different design to the IMSware.Dashboard."                                             },
                    { DashboardDataLabel,               "Database"                                                                                         },
                    { DashboardDataTooltipTitle,        "Database"                                                                                         },
                    { DashboardDataTooltip,             "Manages the standard data source for new and existing Add-ins."                                                     },
                    { DashboardInfoLabel,               "Info"                                                                                             },
                    { DashboardInfoTooltipTitle,        "Info"                                                                                             },
                    { DashboardInfoTooltip,             "Informations about version and license."                                                          },
                    { DashboardInfoVersion,             "Version:"                                                                                         },
                    { DashboardInfoLicense,             "License:"                                                                                         },
                    { DashboardInfoContact,             "Contact:"                                                                                         },
                    { DashboardInfoValidTo,             "Valid till:"                                                                                      },
                    { DashboardInfoLicenseCompany,      "Company:"                                                                                         },
                    { DashboardInfoAddress,             "Address:"                                                                                         },
                    { DashboardInfoCurrentDashboard,    "Current Board:"                                                                                   },
                    { HandbookLabel,                    "Help"                                                                                             },
                    { HandbookTooltipTitle,             "Help"                                                                                             },
                    { HandbookTooltip,                  "Shows the online help."                                                                           }
                };
            else return new Dictionary<string, string>() {
                    { AddInNewLabel,                    "Neu"                                                                                              },
                    { AddInNewTooltipTitle,             "Neues Add-in"                                                                                     },
                    { AddInNewTooltip,                  "Neues Add-in hinzufügen."                                                                         },
                    { AddInCopyLabel,                   "Kopieren"                                                                                         },
                    { AddInCopyTooltipTitle,            "Add-in kopieren"                                                                                  },
                    { AddInCopyTooltip,                 "Fügt ein neues Add-in hinzu, das eine Kopie des ausgewählten Add-ins ist."                        },
                    { AddInDeleteLabel,                 "Löschen"                                                                                          },
                    { AddInDeleteTooltipTitle,          "Add-in löschen"                                                                                   },
                    { AddInDeleteTooltip,               "Löscht das ausgewählte Add-in."                                                                   },
                    { AddInSaveAsLabel,                 "Export"                                                                                           },
                    { AddInSaveAsTooltipTitle,          "Export Add-in"                                                                                    },
                    { AddInSaveAsTooltip,               "Das ausgewählte Add-in in einer Datei speichern."                                                 },
                    { AddInLoadLabel,                   "Import"                                                                                           },
                    { AddInLoadTooltipTitle,            "Import Add-in"                                                                                    },
                    { AddInLoadTooltip,                 "Ein Add-in aus einer Datei laden."                                                                },
                    { ChangesSaveLabel,                 "Anwenden"                                                                                         },
                    { ChangesSaveTooltipTitle,          "Anwenden"                                                                                         },
                    { ChangesSaveTooltip,               "Ihre Bearbeitungen auf das Dashboard anwenden."                                                   },
                    { ChangesCancelLabel,               "Verwerfen"                                                                                        },
                    { ChangesCancelTooltipTitle,        "Verwerfen"                                                                                        },
                    { ChangesCancelTooltip,             "Verwirft alle Änderungen an den Einstellungen des Add-ins."                                       },
                    { AddInCheckLabel,                  "Prüfen"                                                                                           },
                    { AddInCheckTooltipTitle,           "Prüfen"                                                                                           },
                    { AddInCheckTooltip,                "Prüft, ob die Änderungen an den Einstellungen des Add-ins den Gültigkeitsregeln entsprechen."     },
                    { DashboardNewLabel,                "Neu"                                                                                              },
                    { DashboardNewTooltipTitle,         "Neues Dashboard"                                                                                  },
                    { DashboardNewTooltip,              "Erstellt ein neues, leeres Dashboard, dem beliebige Anzeigen hinzugefügt werden können."          },
                    { DashboardSaveLabel,               "Speichern"                                                                                        },
                    { DashboardSaveTooltipTitle,        "Dashboard speichern"                                                                              },
                    { DashboardSaveTooltip,             "Speichert das aktuelle Dashboard mit allen Einstellungen."                                        },
                    { DashboardSaveAsLabel,             "Speichern unter"                                                                                  },
                    { DashboardSaveAsTooltipTitle,      "Dashboard speichern unter"                                                                        },
                    { DashboardSaveAsTooltip,           "Speichert das Dashboard mit allen Einstellungen zum späteren Laden in einer Datei."               },
                    { DashboardLoadLabel,               "Laden"                                                                                            },
                    { DashboardLoadTooltipTitle,        "Dashboard laden"                                                                                  },
                    { DashboardLoadTooltip,             "Lädt ein früher gespeichertes Dashboard."                                                         },
                    { DashboardOptionsLabel,            "Optionen"                                                                                         },
                    { DashboardOptionsTooltipTitle,     "Optionen"                                                                                         },
                    { DashboardOptionsTooltip,          "Dashboardspezifische Einstellungen"                                                               },
                    { DashboardThemeLabel,              "Aussehen"                                                                                         },
                    { DashboardThemeTooltipTitle,       "Aussehen"                                                                                         },
                    { DashboardThemeTooltip,            "Anpassen des Erscheinungsbilds des IMSware.Dashboards."                                           },
                    { DashboardDataLabel,               "Datenbank"                                                                                        },
                    { DashboardDataTooltipTitle,        "Datenbank"                                                                                        },
                    { DashboardDataTooltip,             "Einstellen der Standard-Datenquelle für neue Add-ins."                                            },
                    { DashboardInfoLabel,               "Info"                                                                                             },
                    { DashboardInfoTooltipTitle,        "Info"                                                                                             },
                    { DashboardInfoTooltip,             "Informationen über Softwareversion und Lizenz."                                                   },
                    { DashboardInfoVersion,             "Version:"                                                                                         },
                    { DashboardInfoLicense,             "Lizenz:"                                                                                          },
                    { DashboardInfoContact,             "Kontakt:"                                                                                         },
                    { DashboardInfoValidTo,             "Gültig bis:"                                                                                      },
                    { DashboardInfoLicenseCompany,      "Firma:"                                                                                           },
                    { DashboardInfoAddress,             "Adresse:"                                                                                         },
                    { DashboardInfoCurrentDashboard,    "Aktuelles Board:"                                                                                 },
                    { HandbookLabel,                    "Hilfe"                                                                                            },
                    { HandbookTooltipTitle,             "Hilfe"                                                                                            },
                    { HandbookTooltip,                  "Aufruf der Online-Hilfe."                                                                         }
                };
        }

    }

    /// <summary>
    /// Liefert die Vocabulary key name und descriptions für die Elemente bezüglich der SettingsWindow
    /// </summary>
    public class SettingsKeys {
        /// <summary>
        /// The keys with the QAT prefix come first. They cover saving the dashboard, applying
        /// changes, the list of last dashboards, the last autosave and closing the window.
        /// </summary>
        public readonly string QATDashboardSaveLabel = "SettingsKeys.QATDashboardSaveLabel";
        /// <summary>
        /// In both languages, the tooltip for saving the dashboard has the same text as its label.
        /// </summary>
        public readonly string QATDashboardSaveTooltip = "SettingsKeys.QATDashboardSaveTooltip";
        public readonly string QATApplyChangesLabel = "SettingsKeys.QATApplyChangesLabel";
        public readonly string QATApplyChangesTooltip = "SettingsKeys.QATApplyChangesTooltip";
        /// <summary>
        /// The text for the list of last dashboards ends with a colon in both languages, and the
        /// list entries come after it.
        /// </summary>
        public readonly string QATLastDashboardsLabel = "SettingsKeys.QATLastDashboardsLabel";
        /// <summary>
        /// QATLastAutoSave is the only text in this class that starts with a lower-case letter in
        /// both languages.
        /// </summary>
        public readonly string QATLastAutoSave = "SettingsKeys.QATLastAutoSave";
        public readonly string QATClose = "SettingsKeys.QATClose";
        /// <summary>
        /// The five RibbonGroup keys name the groups Changes, Selection, Extras, Data and Help.
        /// Extras has the same text in English and German.
        /// </summary>
        public readonly string RibbonGroupChanges = "SettingsKeys.RibbonGroupChanges";
        public readonly string RibbonGroupSelection = "SettingsKeys.RibbonGroupSelection";
        public readonly string RibbonGroupExtras = "SettingsKeys.RibbonGroupExtras";
        public readonly string RibbonGroupData = "SettingsKeys.RibbonGroupData";
        public readonly string RibbonGroupHelp = "SettingsKeys.RibbonGroupHelp";
        /// <summary>
        /// UpdateCurrentFileInfoNew describes a dashboard that has not been saved yet. The next
        /// key's text ends in "Number:" or "Nummer:", with a number following it.
        /// </summary>
        public readonly string UpdateCurrentFileInfoNew = "SettingsKeys.UpdateCurrentFileInfoNew";
        public readonly string UpdateCurrentFileInfoVellenoWare = "SettingsKeys.UpdateCurrentFileInfoVellenoWare";
        /// <summary>
        /// Three SetRemainingTime keys each describe one edition, Express, Standard or
        /// Professional, with a short phrase after a dash.
        /// </summary>
        public readonly string SetRemainingTimeExpress = "SettingsKeys.SetRemainingTimeExpress";
        public readonly string SetRemainingTimeStandard = "SettingsKeys.SetRemainingTimeStandard";
        public readonly string SetRemainingTimeProfessional = "SettingsKeys.SetRemainingTimeProfessional";
        /// <summary>
        /// SetRemainingTimeStill and SetRemainingTimeRemaining are placed around a day count. In
        /// German, "Noch" goes before the number and "Tage bis zum Ablauf der Trialversion." after
        /// it, so five days joined with spaces read "Noch 5 Tage bis zum Ablauf der Trialversion."
        /// </summary>
        public readonly string SetRemainingTimeStill = "SettingsKeys.SetRemainingTimeStill";
        public readonly string SetRemainingTimeRemaining = "SettingsKeys.SetRemainingTimeRemaining";
        /// <summary>
        /// SaveAddInAsSuccess and SaveAddInAsNoSuccess report the result of saving an add-in. The
        /// failure text ends with a colon, and the message that follows it explains the failure.
        /// </summary>
        public readonly string SaveAddInAsSuccess = "SettingsKeys.SaveAddInASuccess";
        public readonly string SaveAddInAsNoSuccess = "SettingsKeys.SaveAddInAsNoSuccess";
        /// <summary>
        /// LoadAddInCopyOf supplies the phrase "Copy of" or "Kopie von". LoadAddInInvalid reports
        /// an XML file that does not have a valid format.
        /// </summary>
        public readonly string LoadAddInCopyOf = "SettingsKeys.LoadAddInCopyOf";
        public readonly string LoadAddInInvalid = "SettingsKeys.LoadAddInInvalid";
        /// <summary>
        /// The confirmation question asked before the selected add-in is deleted. It is the last of
        /// the 24 entries in each branch.
        /// </summary>
        public readonly string RemoveAddInQuestion = "SettingsKeys.RemoveAddInQuestion";

        /// <summary>
        /// Returns a new 24-entry dictionary on each call. A null culture throws
        /// NullReferenceException at ToUpper, before anything is built.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture) {
            // "EN-GB" and "en_gb" select English. Every other culture, including an empty string,
            // which upper-cases to itself and matches neither comparison, selects German.
            if (culture.ToUpper() == "EN_GB" || culture.ToUpper() == "EN-GB")
                return new Dictionary<string, string>() {
                    { QATDashboardSaveLabel,                    "Save Dashboard"                                                                        },
                    { QATDashboardSaveTooltip,                  "Save Dashboard"                                                                        },
                    { QATApplyChangesLabel,                     "Apply changes"                                                                         },
                    { QATApplyChangesTooltip,                   "Apply changes to the Add-ins."                                                         },
                    { QATLastDashboardsLabel,                   "Last Dashboards:"                                                                      },
                    { QATLastAutoSave,                          "last autosave"                                                                         },
                    { QATClose,                                 "Close window"                                                                          },
                    { RibbonGroupChanges,                       "Changes"                                                                               },
                    { RibbonGroupSelection,                     "Selection"                                                                             },
                    { RibbonGroupExtras,                        "Extras"                                                                                },
                    { RibbonGroupData,                          "Data"                                                                                  },
                    { RibbonGroupHelp,                          "Help"                                                                                  },
                    { UpdateCurrentFileInfoNew,                 "The Dashboard is newly created and not saved yet."                                     },
                    { UpdateCurrentFileInfoVellenoWare,             "Dashboard from IMSware. Number:"                                                       },
                    { SetRemainingTimeExpress,                  "Express - free and never expiring."                                                    },
                    { SetRemainingTimeStandard,                 "Standard - integrated to IMSware."                                                     },
                    { SetRemainingTimeProfessional,             "Professional - full functionality."                                                    },
                    { SetRemainingTimeStill,                    ""                                                                                      },
                    { SetRemainingTimeRemaining,                "days remaining till the trial expires."                                                },
                    { SaveAddInAsSuccess,                       "Add-in has been saved!"                                                                },
                    { SaveAddInAsNoSuccess,                     "Saving has failed. Message:"                                                           },
                    { LoadAddInCopyOf,                          "Copy of"                                                                               },
                    { LoadAddInInvalid,                         "The format of the XML is invalid!"                                                     },
                    { RemoveAddInQuestion,                      "Delete selected Add-in?"                                                               }
                };
            else return new Dictionary<string, string>() {
                    { QATDashboardSaveLabel,                    "Dashboard speichern"                                                                   },
                    { QATDashboardSaveTooltip,                  "Dashboard speichern"                                                                   },
                    { QATApplyChangesLabel,                     "Änderungen anwenden"                                                                   },
                    { QATApplyChangesTooltip,                   "Änderungen an den Add-ins übernehmen"                                                  },
                    { QATLastDashboardsLabel,                   "Letzte Dashboards:"                                                                    },
                    { QATLastAutoSave,                          "letzte Autosicherung"                                                                  },
                    { QATClose,                                 "Fenster schliessen"                                                                    },
                    { RibbonGroupChanges,                       "Änderungen"                                                                            },
                    { RibbonGroupSelection,                     "Auswahl"                                                                               },
                    { RibbonGroupExtras,                        "Extras"                                                                                },
                    { RibbonGroupData,                          "Daten"                                                                                 },
                    { RibbonGroupHelp,                          "Hilfe"                                                                                 },
                    { UpdateCurrentFileInfoNew,                 "Das Dashboard wurde neu erstellt und noch nicht gespeichert."                          },
                    { UpdateCurrentFileInfoVellenoWare,             "Dashboard aus IMSware. Nummer:"                                                        },
                    { SetRemainingTimeExpress,                  "Express - kostenlos und zeitlich unbeschränkt."                                        },
                    { SetRemainingTimeStandard,                 "Standard - in IMSware integriert."                                                     },
                    { SetRemainingTimeProfessional,             "Professional - vollständiger Funktionsumfang."                                         },
                    { SetRemainingTimeStill,                    "Noch"                                                                                  },
                    { SetRemainingTimeRemaining,                "Tage bis zum Ablauf der Trialversion."                                                 },
                    { SaveAddInAsSuccess,                       "Add-in wurde gespeichert!"                                                             },
                    { SaveAddInAsNoSuccess,                     "Speichern ist fehlgeschlagen mit folgender Meldung:"                                   },
                    { LoadAddInCopyOf,                          "Kopie von"                                                                             },
                    { LoadAddInInvalid,                         "Die XML-Datei hat kein gültiges Format!"                                               },
                    { RemoveAddInQuestion,                      "Das ausgewählte AddIn löschen?"                                                        }
                };
        }
    }

    /// <summary>
    /// Liefert die Vocabulary key name und descriptions
    /// </summary>
    public class BoardKeys {
        /// <summary>
        /// Key for the caption "Fatal error:" or "Fataler Fehler:". Its text ends with a colon, and
        /// the error details come after it.
        /// </summary>
        public readonly string FatalError = "BoardKeys.OnlyFourVisualizations";
        /// <summary>
        /// Key for the text that asks whether to exit the application anyway, in either language.
        /// </summary>
        public readonly string ExitAppQuestion = "BoardKeys.NotLimitedVersions";

        /// <summary>
        /// Builds a new two-entry dictionary on each call. The two key strings differ, so the
        /// collection initializer does not throw on a duplicate key.
        /// </summary>
        public Dictionary<string, string> GetKeys(string culture) {
            // As in every GetKeys here, the check compares upper-cased copies of culture, so
            // "En-Gb" passes, while "English" or "en-UK" fall back to German.
            if (culture.ToUpper() == "EN_GB" || culture.ToUpper() == "EN-GB")
                return new Dictionary<string, string>() {
                    { FatalError,               "Fatal error:"                                              },
                    { ExitAppQuestion,          "Exit Application nevertheless?"                            }
                };
            else return new Dictionary<string, string>() {
                    { FatalError,               "Fataler Fehler:"                                           },
                    { ExitAppQuestion,          "Möchten Sie das Programm dennoch verlassen?"               }
                };
        }
    }
}
