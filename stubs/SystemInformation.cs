// Stand-in for the support framework's system information service.
using System;

namespace HP.SupportFramework.Common.SystemInformation
{
    public static class OSInformation
    {
        /// <summary>The OS's version and bitness, with no '=' or ';' in it.</summary>
        public static string OSVersionString
        {
            get
            {
                string bitness = Environment.Is64BitOperatingSystem ? " 64-bit" : " 32-bit";
                return Environment.OSVersion.VersionString + bitness;
            }
        }
    }
}
