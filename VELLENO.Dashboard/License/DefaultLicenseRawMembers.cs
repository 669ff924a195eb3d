/*
 * Plain field holder for raw license data, where both dates default to DateTime.MinValue and both
 * strings to empty.
 */
using System;

namespace VELLENO.Dashboard.License
{
    internal class DefaultLicenseRawMembers
    {
        internal DateTime FirstDate = DateTime.MinValue;
        internal DateTime SecondDate = DateTime.MinValue;
        internal string License = "";
        internal string Company = "";
    }
}
