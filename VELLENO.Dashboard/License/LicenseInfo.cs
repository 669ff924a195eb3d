/*
 * Read-only snapshot of license details. Every field is readonly and set once by the constructor,
 * which copies its ten arguments one to one without validation. Whether IsLicenseValid, IsTrial
 * and the ValidFrom to ValidTo range agree with each other depends entirely on the caller.
 */
using System;
using VELLENO.Dashboard.Structs.Editions;

namespace VELLENO.Dashboard.License
{
    public class LicenseInfo
    {
        public readonly bool IsLicenseValid;
        public readonly Edition Edition;
        public readonly bool IsTrial;
        public readonly DateTime ValidFrom;
        public readonly DateTime ValidTo;
        public readonly string License;
        public readonly string Company;
        public readonly string Address1;
        public readonly string Address2;
        public readonly string Address3;

        public LicenseInfo(bool isLicenseValid, Edition edition, bool isTrial, DateTime validFrom, 
            DateTime validTo, string license, string company, string address1, string address2, string address3)
        {
            
            // Null strings and any date order are stored as given.
            IsLicenseValid = isLicenseValid;
            Edition = edition;
            IsTrial = isTrial;
            ValidFrom = validFrom;
            ValidTo = validTo;
            License = license;
            Company = company;
            Address1 = address1;
            Address2 = address2;
            Address3 = address3;
        }
        

    }
}
