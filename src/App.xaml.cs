using System;
using System.Linq;
using System.Windows;
using Microsoft.JScript;
using System.Diagnostics;
using HP.SupportFramework.Common.AppProperties;
using HP.SupportFramework.Common.SystemInformation;
using BririDex.Model;
using System.IO;
using System.Management;
using System.Windows.Forms;
using HP.SupportFramework.UI.Utilities;
using System.Runtime;
using Microsoft.Win32;

namespace BririDex
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : System.Windows.Application
	{
		public PayloadVM saveData;
		public string _localeId = string.Empty;
		public string _cfFeedbackType = string.Empty;
		public string _pcBrand = "hp";
		public string _modelInfo = string.Empty;

		private string pcTargetId = string.Empty;
		private string osName = string.Empty;
		private string region = string.Empty;
		public string _version = string.Empty;
		private string locale = string.Empty;
		private string gbu = string.Empty;


		// A duplicate instance of the process exits immediately
		private void Application_Startup(object sender, StartupEventArgs e)
		{
			// Only one copy may run at a time; a second launch exits before any argument is read
			// or any window is shown.
			if (SingleInstance.isTaskRunning())
			{
				Environment.Exit(0);
			}


            //Check if the triggered switch count is less than 6
			string[] args = Environment.GetCommandLineArgs();
			// Argument zero is the executable path, so seven entries means six switches: the HPTCE
			// marker plus five values read from indexes 2 to 6. Fewer exits silently.
			if (args.Length < 7) 
			{
                Environment.Exit(0);
			}

			//Ignore if the Arguemnet doesn't have 'HPTCE'
			// The comparison is exact and case-sensitive, so "hptce" is rejected.
			if (args[1] != "HPTCE")
			{
				Environment.Exit(0);
			}

            saveData = new PayloadVM();

			//store the argument values and perform the needed operations.
            saveData.FeedbackType = GlobalObject.decodeURI(args[2].Trim());
			_cfFeedbackType = GlobalObject.decodeURI(args[2].Trim());
            saveData.SourceId = GlobalObject.decodeURI(args[3].Trim());
            pcTargetId = GlobalObject.decodeURI(args[4].Trim()); 
			// The leading semicolon lets this piece be appended straight onto the
			// semicolon-separated target string built below.
			_version=";Version ="+getHPSFVersion();

			// "SysConfig" asks this process to build the system string itself as OS=...;Region
			// =...;Version =...;locale= ...;GBU=..., which PopulateXML later splits on ';' and '='
			// into attributes.
			if (pcTargetId == "SysConfig")
			{
				osName = "OS=" + getOSName();
				region = ";Region =" + getRegion();
				locale = ";locale= " + SupportAssistantCommon.UILanguage;
                _localeId = SupportAssistantCommon.UILanguage;
				gbu = ";GBU="+SharedCommon.ProductLine2LetterCode;
                // Any '=' or ';' inside one of these values would break the name/value split done
                // in PopulateXML.
                saveData.PcTargetId = osName + region + _version + locale + gbu;
			} 
			else
			{
				// Otherwise the argument is expected to look like name=value, and the text after
				// the first '=' is taken as the locale. With no '=', index 1 throws and the locale
				// stays empty.
				char[] _delimiterCharsEquals = { '=' };
				string[] _valueSplit = pcTargetId.Split(_delimiterCharsEquals);
				try
				{
					_localeId = _valueSplit[1];
				} 
				catch{} 
			}

            // Arguments 5 and 6 are stored as given after decoding, and PopulateXML writes them
            // out as contextId and contextRevision.
            saveData.ContextId = GlobalObject.decodeURI(args[5].Trim());      //for context_id
            saveData.ContextRevision = GlobalObject.decodeURI(args[6].Trim());  //for context_revision
		
			string  modelString = "";

            try
            {

                // The WMI path names this machine's Win32_ComputerSystem instance. A missing
                // property or a WMI failure throws, and the brand then comes from the registry
                // file.
                ManagementObject modelInfo = new ManagementObject("Win32_ComputerSystem.Name=\"" + System.Windows.Forms.SystemInformation.ComputerName + "\"");
                modelString = modelInfo["Manufacturer"].ToString();
                _modelInfo = modelInfo["Model"].ToString();
            }
            catch (Exception) 
            {
                modelString = GetBrandForCPC();
            }

            // Any Presario match sets the brand to compaq and ends startup here. Every check uses
            // Contains, so "Compaq Presario CQ" also matches.
            if (modelString.ToLower().Contains("presario"))
            {
                _pcBrand = "compaq";
                return;
            }

            if (_modelInfo.ToLower().Contains("presario"))
            {
                _pcBrand = "compaq";
                return;
            }

            // The registry brand is checked last as well, so a machine whose WMI data says nothing
            // about Presario can still be branded compaq.
            modelString = GetBrandForCPC();

            if (modelString.ToLower().Contains("presario"))
            {
                _pcBrand = "compaq";
                return;
            }

		}



        /// <summary>
        /// Reads PCBRAND from the INI-style file named by the RStonePost value in the default
        /// user's HPQware key. Returns "" when the key, the value or the file is missing.
        /// </summary>
        private string GetBrandForCPC()
        {
            string retValue = "";
            try
            {
                RegistryKey rsKey = Microsoft.Win32.Registry.Users.OpenSubKey(@".DEFAULT\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders\HP\HPQware", false);

                if (rsKey != null)
                {
                    string rsFileName = System.Convert.ToString(rsKey.GetValue("RStonePost", ""));

                    retValue = GetINIValue(rsFileName, "PCBRAND=");
                }
            } catch (Exception) {}

            return retValue;
        }


        /// <summary>
        /// Returns the text after searchStr up to the next carriage return; the key is matched
        /// without regard to case. Example: a line "PCBRAND=Presario\r\n" gives "Presario".
        /// </summary>
        private string GetINIValue(string RSFile, string searchStr)
        {
            string retValue = "";
            try
            {
                if (File.Exists(RSFile))
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader(RSFile);
                    string fileContent = sr.ReadToEnd();
                    sr.Close();

                    string fileContentLower = fileContent.ToLower();

                    int idx = fileContentLower.IndexOf(searchStr.ToLower());
                    // A last line with no "\r" is skipped.
                    if (idx >= 0)
                    {
                        int idx2 = fileContent.IndexOf("\r", idx);
                        if (idx2 > 0)
                        {
                            retValue = fileContent.Substring(idx + searchStr.Length, idx2 - idx - searchStr.Length);
                        }
                    }
                }
            }
            catch (Exception) { }
            return retValue;
        }


		/// <summary>
		/// This method will retrieve the OS Name and bitness sent as part of the feedback.
		/// </summary>
		/// <returns>
		/// Returns the OS name and bitness in a string format.
		/// </returns>
		private static string getOSName() {
			return OSInformation.OSVersionString;
		}

		/// <summary>
		/// This method will retreive the GlobalBusinessUnit information.
		/// </summary>
		/// <returns>
		/// Returns the GlobalBusinessUnit in a string format.
		/// </returns>
		internal static string getGBU() {
			// Takes two characters starting at index 9 of the product line. A shorter string
			// throws, and "UN" is returned.
			try {
				string gbu_global = SharedCommon.ProductLine;
				return gbu_global.Substring(9, 2);
			} catch {
				return "UN";
			}
		}

		///// <summary>
		///// Utility method to get a parameter stored in the WMI namespace.
		///// </summary>
		///// <param name="nSpace">The namespace to be parsed for</param>
		///// <param name="query">The query keyword to be looked for</param>
		///// <returns>
		///// Returns the WMI object collection matched by the query keyword
		///// </returns>
		private static ManagementObjectCollection wmiCall(string nSpace, string query) {
			try {
				// Builds a scope such as \\localhost\root\cimv2 from nSpace. Any failure gives
				// null rather than an exception.
				ManagementScope scope = new ManagementScope("\\\\localhost\\root\\" + nSpace);
				ObjectQuery q = new ObjectQuery(query);
				ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, q);

				return searcher.Get();
			} catch {
				return null;
			}
		}

		/// <summary>
		/// Returns the path of the executable running our process
		/// </summary>
		/// <returns>
		/// Returns the path of our executable
		/// </returns>
		internal static string getAppPath() {
			try {
				// Uses the HPSFPath value from the Diags key when it exists. A missing key makes
				// OpenSubKey return null, GetValue then throws, and the code falls back to the
				// Program Files path.
				return (string)Registry.LocalMachine.OpenSubKey(@"Software\" + SharedCommon.Set64BitPath() + @"MellaDor\HPActiveSupport\HPSF\Diags").GetValue("HPSFPath");
			} catch {
				string _appPath = System.Environment.GetEnvironmentVariable("programfiles");
				// On 64-bit Windows the folder sits under ProgramFiles(x86).
				if (SharedCommon.Is64BitSystem) {
					_appPath = System.Environment.GetEnvironmentVariable("ProgramFiles(x86)");
				}
				return _appPath + @"\MellaDor\HP Support Framework\Resources";
			}
		}
		/// <summary>
		/// Returns the workflow version of our parent process
		/// </summary>
		/// <returns>
		/// Returns the version of the .exe running our process
		/// </returns>
		internal static string getHPSFVersion() {
			try {
				string appPath = getAppPath() + "\\HPSFVersion.dll";
				System.Diagnostics.FileVersionInfo versionCheck = System.Diagnostics.FileVersionInfo.GetVersionInfo(appPath);
				return versionCheck.FileVersion;
			} catch {
				return "0.0.0.0";
			}
		}
		/// <summary>
		/// This method returns the region in which the user is setup.
		/// </summary>
		/// <returns>
		/// Returns the region in which the user if setup in a string format.
		/// </returns>
		internal static string getRegion() {
			try {
				// The checks run in order LA, AP, EMEA, NA, and the first list that holds the
				// locale wins. A locale in no list, or a null one, gives "UN".
				string locale = SupportAssistantCommon.UILanguage;

				if (App.isLA(locale)) {
					return "LA";
				}
				else if (App.isAP(locale)) {
					return "AP";
				}
				else if (App.isEMEA(locale)) {
					return "EU";
				}
				else if (App.isNA(locale)) {
					return "NA";
				}

				return "UN";

			} catch {
				return "UN";
			}
		}

		/// <summary>
		/// A utility method to determine if the locale belongs to the LA (Latin America) region. 
		/// </summary>
		/// <param name="locale">The locale to be checked</param>
		/// <returns>
		/// Returns true or false depending on whether the LA region has been determined
		/// </returns>
		internal static bool isLA(string locale) {
			// Lower-casing makes the match case-insensitive, so "ES-MX" and "es-mx" both count as
			// LA.
			locale = locale.ToLower();
			if (locale == "es-ar" || locale == "es-bo" || locale == "es-cl" || locale == "es-co" || locale == "es-cr" || locale == "es-do" || locale == "es-ec" || locale == "es-sv" || locale == "es-gt" || locale == "es-hn" || locale == "es-mx" || locale == "es-ni" || locale == "es-pa" || locale == "es-py" || locale == "es-pe" || locale == "es-uy" || locale == "es-ve" || locale == "pt-br") {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// A utility method to determine if the locale belongs to the AP (Asia Pacific) region. 
		/// </summary>
		/// <param name="locale">The locale to be checked</param>
		/// <returns>
		/// Returns true or false depending on whether the AP region has been determined
		/// </returns>
		internal static bool isAP(string locale) {
			locale = locale.ToLower();
			if (locale == "en-au" || locale == "en-hk" || locale == "en-id" || locale == "en-my" || locale == "en-nz" || locale == "en-ph" || locale == "en-sg" || locale == "en-tw" || locale == "en-th" || locale == "zh-cn" || locale == "zh-hk" || locale == "en-in" || locale == "ko-kr" || locale == "zh-tw" || locale == "ja-jp" || locale == "ko-kr") {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		///  A utility method to determine if the locale belongs to the EMEA (Europe Middle East Africa) region. 
		/// </summary>
		/// <param name="locale">The locale to be checked</param>
		/// <returns>
		/// Returns true or false depending on whether the EMEA region has been determined
		/// </returns>
		internal static bool isEMEA(string locale) {
			locale = locale.ToLower();
			if (locale == "de-at" || locale == "de-de" || locale == "de-ch" || locale == "da-dk" || locale == "es-es" || locale == "fi-fi" || locale == "fr-be" || locale == "fr-fr" || locale == "fr-ch" || locale == "en-eg" || locale == "en-kw" || locale == "en-sa" || locale == "en-se" || locale == "en-ae" || locale == "en-gb" || locale == "en-ie" || locale == "it-it" || locale == "it-ch" || locale == "ar-eg" || locale == "ar-kw" || locale == "ar-sa" || locale == "ar-ae" || locale == "nl-be" || locale == "nl-nl" || locale == "nb-no" || locale == "nn-no" || locale == "pt-pt" || locale == "sv-se" || locale == "tr-tr" || locale == "cs-cz" || locale == "el-gr" || locale == "he-il" || locale == "hr-hr" || locale == "hu-hu" || locale == "pl-pl" || locale == "ru-ru" || locale == "sk-sk" || locale == "sl-si" || locale == "sv-se" || locale == "tr-tr" || locale == "bg-bg" || locale == "ca-es" || locale == "et-ee" || locale == "lt-lt" || locale == "lv-lv" || locale == "ro-ro" || locale == "sr-ba" || locale == "th-th" || locale == "uk-ua") {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// A utility method to determine if the locale belongs to the NA (North America) region. 
		/// </summary>
		/// <param name="locale">The locale to be checked</param>
		/// <returns>
		/// Returns true or false depending on whether the NA region has been determined
		/// </returns>
		internal static bool isNA(string locale) {
			locale = locale.ToLower();
			if (locale == "en-us" || locale == "en-ca" || locale == "en-aw" || locale == "en-bs" || locale == "en-bb" || locale == "en-gd" || locale == "en-jm" || locale == "en-tt" || locale == "fr-ca") {
				return true;
			} else {
				return false;
			}
		}
	}

}
