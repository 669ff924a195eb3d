/*
 * Static lookups that find the first SettingsField whose FieldName equals a key and return one of
 * its properties: pane index, control type, field type, refresh kind, combo values, UI label or
 * visibility. Every method uses the same Where/Select/First chain. Each one catches the two
 * exceptions that chain can raise and returns a fallback value instead: ArgumentNullException when
 * meta is null, and InvalidOperationException when no field matches. As a result, a caller cannot
 * tell a missing key from a real field whose value equals the fallback.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using VELLENO.Dashboard.Structs;


namespace VELLENO.Dashboard.Contracts.Presentable
{
    public static class SettingsMetaData
    {

        /// <summary>
        /// First maps the key to a pane name through meta, then maps the pane name to an index
        /// through paneNameToIndexMapper. For example, a key on pane "Torte" with a mapper of
        /// {"Torte": 2} returns 2. A pane missing from the mapper, a key missing from meta, or a
        /// null meta each return -1.
        /// </summary>
        public static int GetPaneIndexForSettingKey(string key, List<SettingsField> meta, Dictionary<string, int> paneNameToIndexMapper)
        {
            try
            {
                var paneName = meta.Where(s => s.FieldName == key).Select(s => s.PaneName).First();
                if (paneNameToIndexMapper.Keys.Contains(paneName))
                {
                    return paneNameToIndexMapper[paneName];
                }
                return -1;
            }
            catch (System.ArgumentNullException)
            {
                return -1;
            }
            catch (System.InvalidOperationException)
            {
                return -1;
            }
            
        }

        /// <summary>
        /// The same lookup pattern as above; a missing key or null meta returns Dummy rather
        /// than throwing.
        /// </summary>
        public static SettingsFieldControlTypes GetControlTypeForSettingKey(string key, List<SettingsField> meta)
        {
            try
            {
                return meta.Where(s => s.FieldName == key).Select(s => s.ControlType).First();
            }
            catch (System.ArgumentNullException)
            {
                return SettingsFieldControlTypes.Dummy;
            }
            catch (System.InvalidOperationException)
            {
                return SettingsFieldControlTypes.Dummy;
            }

        }

        public static SettingsFieldFieldType GetFieldTypeForSettingKey(string key, List<SettingsField> meta)
        {
            try
            {
                // The fallback is the enum's default value, its zero-valued member.
                return meta.Where(s => s.FieldName == key).Select(s => s.FieldType).First();
            }
            catch (System.ArgumentNullException)
            {
                return default(SettingsFieldFieldType);
            }
            catch (System.InvalidOperationException)
            {
                return default(SettingsFieldFieldType);
            }

        }
        
        /// <summary>
        /// A missing key returns None, so nothing is refreshed for it.
        /// </summary>
        public static SettingsChanged GetRefreshTypeForSettingKey(string key, List<SettingsField> meta)
        {
            try
            {
                return meta.Where(s => s.FieldName == key).Select(s => s.RefreshAddInAfterValueChange).First();
            }
            catch (System.ArgumentNullException)
            {
                return SettingsChanged.None;
            }
            catch (System.InvalidOperationException)
            {
                return SettingsChanged.None;
            }

        }
        
        public static List<string> GetComboBoxValuesForSettingKey(string key, List<SettingsField> meta)
        {
            try
            {
                // A missing key or a null meta gives null, so callers must check the result before
                // iterating it.
                return meta.Where(s => s.FieldName == key).Select(s => s.ComboBoxValues).First();
            }
            catch (System.ArgumentNullException)
            {
                return null;
            }
            catch (System.InvalidOperationException)
            {
                return null;
            }

        }


        public static string GetFieldUINameForSettingKey(string key, List<SettingsField> meta)
        {
            try
            {
                // A missing key gives null rather than an empty label.
                return meta.Where(s => s.FieldName == key).Select(s => s.FieldUIName).First();
            }
            catch (System.ArgumentNullException)
            {
                return null;
            }
            catch (System.InvalidOperationException)
            {
                return null;
            }

        }
                        
        public static Visibility GetVisibilityForSettingKey(string key, List<SettingsField> meta)
        {
            try
            {
                // Falls back to Visible, so a setting with an unknown key is shown rather than
                // hidden.
                return meta.Where(s => s.FieldName == key).Select(s => s.VisibilityInUI).First();
            }
            catch (System.ArgumentNullException)
            {
                return Visibility.Visible;
            }
            catch (System.InvalidOperationException)
            {
                return Visibility.Visible;
            }

        }
    }
}
