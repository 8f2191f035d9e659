// Stand-in for the support framework's application and device properties. The device values
// (product line) come from the environment variables SF_PRODUCT_LINE and
// SF_PRODUCT_LINE_2LETTER_CODE, empty when unset.
using System;
using System.Globalization;

namespace HP.SupportFramework.Common.AppProperties
{
    public static class SupportAssistantCommon
    {
        public static string UILanguage
        {
            get { return CultureInfo.CurrentUICulture.Name; }
        }
    }

    public static class SharedCommon
    {
        public static bool Is64BitSystem
        {
            get { return Environment.Is64BitOperatingSystem; }
        }

        public static string ProductLine
        {
            get { return Environment.GetEnvironmentVariable("SF_PRODUCT_LINE") ?? ""; }
        }

        public static string ProductLine2LetterCode
        {
            get { return Environment.GetEnvironmentVariable("SF_PRODUCT_LINE_2LETTER_CODE") ?? ""; }
        }

        /// <summary>Gives the registry path piece for 32-bit programs on a 64-bit OS.</summary>
        public static string Set64BitPath()
        {
            return Is64BitSystem ? @"Wow6432Node\" : "";
        }
    }
}
