// Stand-in for Telerik's LocalizationManager: the hook a custom manager overrides to supply texts.
namespace Telerik.Windows.Controls
{
    public class LocalizationManager
    {
        public static LocalizationManager Manager { get; set; }

        /// <summary>The suite's own texts are not part of the stand-in: a key it does not override has no text.</summary>
        public virtual string GetStringOverride(string key)
        {
            return null;
        }
    }
}
