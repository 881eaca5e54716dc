/*
 * Stand-in for the maker's licence library, which can't be had here. It checks no licence: every
 * file is refused with a non-zero status, so the program always runs as a demo version.
 */
using System;
using System.IO;

namespace Evsatra.Security
{
    public static class EncrytionMP
    {
        /// <summary>Status of a licence file: 0 would mean licensed; this stand-in never returns it.</summary>
        public const int NoLicenseFile = 1;
        public const int InvalidLicense = 2;

        public static int IsLicenseFileValid(string licenseFile, int product, Version version)
        {
            if (String.IsNullOrEmpty(licenseFile) || !File.Exists(licenseFile))
                return NoLicenseFile;
            return InvalidLicense;
        }
    }
}
