using System;

namespace VELLENO.Dashboard.Structs.DataFilter
{
    /// <summary>
    /// Carries the filter whose participants or conditions changed.
    /// </summary>
    public class DataFilterChangedEventArgs : EventArgs
    {
        public FilterProperties FilterProperties { get; private set; }

        public DataFilterChangedEventArgs(FilterProperties filterProperties)
        {
            FilterProperties = filterProperties;
        }
    }
}
