/*
 * Carries the outcome of validating settings: a Valid or NotValid flag, a string-keyed dictionary
 * of XML elements, and two lists of text for reporting violations.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace VELLENO.Dashboard.Structs
{
  public class SettingsValidationResult
  {
    public enum SettingsAre
    {
      Valid,
      NotValid
    }

    /// <summary>
    /// Both lists start empty and are public fields that callers fill directly; nothing here keeps
    /// them the same length.
    /// </summary>
    public List<string> ViolationHeader = new List<string>();
    public List<string> ValidationViolation = new List<string>();

    public SettingsAre IsValid { get; set; }
    public Dictionary<string, XElement> ValResultDict { get; set; }

    public SettingsValidationResult(SettingsAre va)
    {
      IsValid = va;
      ValResultDict = new Dictionary<string, XElement>();
    }
    /// <summary>
    /// Keeps a reference to the caller's dictionary rather than a copy. Passing null leaves
    /// ValResultDict null, unlike the one-argument constructor, which always creates an empty
    /// dictionary.
    /// </summary>
    public SettingsValidationResult(SettingsAre va, Dictionary<string, XElement> aDict)
    {
      IsValid = va;
      ValResultDict = aDict;
    }
  }
}
