/*
 * Turns the answers in a feedback view model, plus the launch payload built at startup, into an
 * XML file. It stores the file under the user's application data folder, named by a checksum of
 * its bytes, then starts an external program found through the registry. SendInputData is the
 * submit path: PopulateSaveData fills the payload, Save and PopulateXML write it, the file is
 * renamed, and CallCeement runs. ShowTempSave does the same filling on a copy and only displays
 * it. The model number comes from an INI file first, then from WMI and local XML files, with every
 * failure reported through DebugMessage.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using BririDex.Views.Controls;
using System.IO;
using HP.SupportFramework.Utilities.Tasks;
using System.Management;
using Microsoft.VisualBasic;
using com.hp.btb.cee.util;

namespace BririDex.Model
{
	public class CfProcessing
	{
        /// <summary>
        /// Gates all of DebugMessage: while it is false, no message box appears and no log line is
        /// written.
        /// </summary>
        private bool _isDebug = false; //toggle when debug is needed.
        /// <summary>
        /// Open only during a single DebugMessage call; it is closed and set back to null after
        /// each line, so the log file is reopened in append mode every time.
        /// </summary>
        private StreamWriter _logFile = null;
	    /// <summary>
	    /// Set first by each public method because IsYesSelected, IsNoSelected and PopulateSaveData
	    /// read the radio states from it rather than from a parameter.
	    /// </summary>
	    private CustomerFeedbackVM cfVM;
        /// <summary>
        /// After the submit, the close command on the view model runs whether the steps worked or
        /// threw; the only exception is when the folder can't be created.
        /// </summary>
        public void SendInputData(CustomerFeedbackVM obj)
	    {		// change for ThankYou View and close the customerfeedback page
			cfVM = obj;
			// The shared startup payload itself is filled in, so a second submit would append
			// ";Brand=" to PcTargetId again.
			PayloadVM saveData = (App.Current as App).saveData;
		    
			try
			{
				// Folder the finished file lands in; the version segment is fixed text, not the
				// running assembly's version.
				string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + System.Windows.Forms.Application.CompanyName + @"\" + System.Windows.Forms.Application.ProductName + @"\1.0.0.0\cee";
				if (!Directory.Exists(path))
				{
					try
					{
						Directory.CreateDirectory(path);
					}
					catch (Exception ex)
					{
                        DebugMessage(path + ": " + ex.Message, false);
						// Leaves before filling, writing or closing, so the view stays open and no
						// file is produced.
						return;
					}
				}

				// Runs before any file exists, so the XML below sees the brand, answers, model
				// number and time stamp.
				PopulateSaveData(saveData, cfVM);
				path = path + @"\";
				// Temporary name built from the local time of day as hours, minutes and seconds,
				// with no date part; it only lives until the rename below.
				string XmlFileName = "GARBENO" + string.Format("{0:hhhmmss}", DateTime.Now) + ".xml";

				Save(path + XmlFileName, saveData);

                CRC32Util codeChecksumUtil = new CRC32Util();
                FileStream fs = new FileStream(path + XmlFileName, FileMode.Open);
                BinaryReader br = new BinaryReader(fs);
                // Reads the whole written file back into memory; Convert.ToInt32 throws for a file
                // longer than int.MaxValue bytes, and the outer catch logs that.
                long computedValue = codeChecksumUtil.getCRC32(br.ReadBytes(Convert.ToInt32(fs.Length)));
                // Closing the reader also closes the FileStream, which has to happen before the
                // move, since an open handle makes File.Move fail.
                br.Close();
                // The final name is the getCRC32 result in decimal with a .cee extension; if that
                // name already exists, Move throws and the catch below logs it.
                System.IO.File.Move(path + XmlFileName, path + computedValue.ToString() + ".cee");

                // Runs only after the .cee file is in place, so the started program can find it.
                CallCeement();
			}
			catch (Exception exp)
			{
                DebugMessage("Error in submit: " + exp.Message, true);
			}
            // Outside the try so that a failed save still closes the view.
            cfVM.CloseBtn.Execute(null);
	    }

	    /// <summary>
	    /// Previews without touching the shared payload: only the five launch values are copied, so
	    /// the brand suffix, answers and model number that PopulateSaveData adds go to the copy
	    /// alone.
	    /// </summary>
	    public void ShowTempSave(CustomerFeedbackVM obj)
	    {
			cfVM = obj;
			PayloadVM saveDataCopy = new PayloadVM();
		    saveDataCopy.FeedbackType = (App.Current as App).saveData.FeedbackType;
            saveDataCopy.SourceId = (App.Current as App).saveData.SourceId;
            saveDataCopy.PcTargetId = (App.Current as App).saveData.PcTargetId;
            saveDataCopy.ContextId = (App.Current as App).saveData.ContextId;
            saveDataCopy.ContextRevision = (App.Current as App).saveData.ContextRevision;
		    
		    PopulateSaveData(saveDataCopy, cfVM);
		    
			// Shows whatever PayloadVM.ToString returns for the copy; nothing is saved or sent
			// from here.
			Interaction.MsgBox(saveDataCopy.ToString(), MsgBoxStyle.Information);
		}

	    /// <summary>
	    /// Appends the brand to PcTargetId and builds QuestionaireInfo as name=value pairs joined
	    /// by ';', which PopulateXML splits back into attributes. Example: No with the third reason
	    /// gives "mainOption=2;subOption=3;". With no radio checked it stays "mainOption=", and
	    /// Comments keeps its old value because the text is copied only once an answer is selected.
	    /// </summary>
	    public void PopulateSaveData(PayloadVM saveDataLocal, CustomerFeedbackVM obj)
	    {
			cfVM = obj;
			saveDataLocal.PcTargetId += ";Brand=" + (App.Current as App)._pcBrand;
			String questionaireInfo = "mainOption=";
			// Yes is tested first, so if buttons in both groups were checked, the Yes branch wins.
			if (IsYesSelected())
			{
				questionaireInfo += "1;subOption=";

				if (cfVM.RadioYes1IsCheck)
					questionaireInfo += "1;";
				else if (cfVM.RadioYes2IsCheck)
					questionaireInfo += "2;";

				saveDataLocal.Comments = cfVM.CommentsText;
			}
			else if (IsNoSelected())
			{
				questionaireInfo +="2;subOption=";

				if (cfVM.RadioNo1IsCheck)
					questionaireInfo += "1;";
				else if (cfVM.RadioNo2IsCheck)
					questionaireInfo += "2;";
				else if (cfVM.RadioNo3IsCheck)
					questionaireInfo += "3;";
				else if (cfVM.RadioNo4IsCheck)
					questionaireInfo += "4;";
				else if (cfVM.RadioNo5IsCheck)
					questionaireInfo += "5;";

				saveDataLocal.Comments = cfVM.CommentsText;



			}

			saveDataLocal.QuestionaireInfo = questionaireInfo;

            try
            {
                //model and brand logic
                saveDataLocal.ModelNumber = GetModelNumberForCPC();
                // The INI source is tried first; the WMI and XML sources in GetModelNumberForNPC
                // are used only when it gives null or empty.
                if (String.IsNullOrEmpty(saveDataLocal.ModelNumber)) 
                    saveDataLocal.ModelNumber = GetModelNumberForNPC();
            }
            catch (Exception e)
            {
                // A failure leaves ModelNumber as it was, which is empty from the constructor for
                // a fresh payload.
                DebugMessage("Error getting model number" + e.Message, false);
            }

			DateTime now = DateTime.UtcNow;
			// Month first, 24-hour clock, in UTC. In a custom format, '/' and ':' stand for the
			// current culture's separators, so other characters may appear on some cultures.
			string dt = string.Format("{0:MM/dd/yyyy HH:mm:ss} UTC", now);
			// The same value fills both the start and end attributes in PopulateXML.
			saveDataLocal.DateCollected = dt; 
	    }

        /// <summary>
        /// Starts the program named by the CeePath registry value with the argument CFASL, the same
        /// name written as appName in the XML; it doesn't wait for that program to finish.
        /// </summary>
        private void CallCeement()
        {
            try
            {
                // Tries the native view of the key first, then the Wow6432Node one.
                RegistryKey rsKey = Registry.LocalMachine.OpenSubKey(@"Software\MELLADOR\SDPApp", false);
                if (rsKey == null)
                    rsKey = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\MELLADOR\SDPApp", false);
                if (rsKey == null)
                    DebugMessage("ceement key non existant", false);
                else
                {
                    // Environment variables in the stored path are expanded before starting; an
                    // empty value makes Process.Start throw, which the catch logs.
                    string ceementPath = System.Convert.ToString(rsKey.GetValue("CeePath", "", RegistryValueOptions.None));
                    // Run CEEment in hidden mode
                    ProcessStartInfo proc = new ProcessStartInfo(System.Environment.ExpandEnvironmentVariables(ceementPath));
                    proc.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.Arguments = "CFASL";
                    Process.Start(proc);
                }
            }
            catch (Exception e)
            {
                DebugMessage("Error calling Ceement: " + e.Message, false);
            }
        }

        public void ShowOnlinePrivacy()
        {
            // Opens whatever the redirector maps to the key hpprivacy.
            CommonTasks.LaunchRedirector("hpprivacy");
        }

        /// <summary>
        /// True when either Yes option is checked; IsNoSelected does the same over the five No
        /// options.
        /// </summary>
        private bool IsYesSelected()
        {
			if ((cfVM.RadioYes1IsCheck | cfVM.RadioYes2IsCheck))
            { 
                return true;
            }
            return false;
        }

        private bool IsNoSelected()
        {
			if ((cfVM.RadioNo1IsCheck | cfVM.RadioNo2IsCheck | cfVM.RadioNo3IsCheck | cfVM.RadioNo4IsCheck | cfVM.RadioNo5IsCheck))
            {
                return true;
            }
            return false;
        }

		/// <summary>
		/// Returns true whenever it returns; write errors come out as exceptions from PopulateXML,
		/// which SendInputData catches.
		/// </summary>
		public bool Save(string fileName, PayloadVM saveData)
	    {
		    XmlDocument xmlDoc = new XmlDocument();
		    PopulateXML(xmlDoc, fileName, saveData);
			return true;
		}

		/// <summary>
		/// Separators used by PopulateXML to split the payload's name=value lists.
		/// </summary>
		private char[] _delimiterCharsSemiColon = { ';' };
		private char[] _delimiterCharsEquals = { '=' };
        /// <summary>
        /// Writes a payload root holding session-tracking-info (appName, feedbackType, start, end,
        /// appVersion), then three element nodes with sequence-id 1 to 3: systemInfo, source and
        /// feedback. Each attribute child carries its data in a name and a value attribute.
        /// </summary>
        private void PopulateXML(XmlDocument xmlDoc, string fileName, PayloadVM saveData)
	    {
		    XmlNode payLoadRootNode = xmlDoc.CreateElement("payload");
		    xmlDoc.AppendChild(payLoadRootNode);
		    
			//Session tracking info
		    XmlNode sessionInfo = xmlDoc.CreateElement("session-tracking-info");
		    payLoadRootNode.AppendChild(sessionInfo);

		    XmlAttribute application = xmlDoc.CreateAttribute("appName");
		    application.Value = "CFASL";
		    sessionInfo.Attributes.Append(application);

		    XmlNode attribute = xmlDoc.CreateElement("attribute");
		    XmlAttribute attrName = xmlDoc.CreateAttribute("name");
		    XmlAttribute attrValue = xmlDoc.CreateAttribute("value");
			attrName.Value = "feedbackType";
			attrValue.Value = saveData.FeedbackType;
		    attribute.Attributes.Append(attrName);
		    attribute.Attributes.Append(attrValue);
		    sessionInfo.AppendChild(attribute);

		    attribute = xmlDoc.CreateElement("attribute");
		    attrName = xmlDoc.CreateAttribute("name");
		    attrValue = xmlDoc.CreateAttribute("value");
		    attrName.Value = "start";
		    attrValue.Value = saveData.DateCollected;
		    attribute.Attributes.Append(attrName);
		    attribute.Attributes.Append(attrValue);
		    sessionInfo.AppendChild(attribute);

		    attribute = xmlDoc.CreateElement("attribute");
		    attrName = xmlDoc.CreateAttribute("name");
		    attrValue = xmlDoc.CreateAttribute("value");
		    attrName.Value = "end";
		    attrValue.Value = saveData.DateCollected; 
		    attribute.Attributes.Append(attrName);
		    attribute.Attributes.Append(attrValue);
		    sessionInfo.AppendChild(attribute);

		    attribute = xmlDoc.CreateElement("attribute");
		    attrName = xmlDoc.CreateAttribute("name");
		    attrValue = xmlDoc.CreateAttribute("value");
		    attrName.Value = "appVersion";
		    // Holds the full string App built at startup, prefix included, not only the version
		    // number.
		    attrValue.Value = (App.Current as App)._version;
		    attribute.Attributes.Append(attrName);
		    attribute.Attributes.Append(attrValue);
		    sessionInfo.AppendChild(attribute);


		    //System Info
		    XmlNode systemInfo = xmlDoc.CreateElement("element");
		    payLoadRootNode.AppendChild(systemInfo);
		    attrName = xmlDoc.CreateAttribute("name");
		    attrName.Value = "systemInfo";
		    systemInfo.Attributes.Append(attrName);

		    XmlAttribute typeElem = xmlDoc.CreateAttribute("type");
		    typeElem.Value = "PCDetails";
		    systemInfo.Attributes.Append(typeElem);

		    XmlAttribute seqNum = xmlDoc.CreateAttribute("sequence-id");
		    seqNum.Value = "1";
		    systemInfo.Attributes.Append(seqNum);
		    
			attribute = xmlDoc.CreateElement("attribute");
		    systemInfo.AppendChild(attribute);
		    attrName = xmlDoc.CreateAttribute("name");
		    attrValue = xmlDoc.CreateAttribute("value");
		    attrName.Value = "modelNumber";
		    attrValue.Value = saveData.ModelNumber;
		    attribute.Attributes.Append(attrName);
			attribute.Attributes.Append(attrValue);

			// Each name=value part of PcTargetId becomes an attribute, and parts without '=' are
			// skipped. Only the text between the first and second '=' becomes the value, and
			// spaces are kept, so "Region =EU" yields the name "Region " and the value "EU".
			String[] OSDetails = saveData.PcTargetId.Split(_delimiterCharsSemiColon);
			for (short i = 0; i <= OSDetails.Length - 1; i++)
			{
				attribute = xmlDoc.CreateElement("attribute");
				attrName = xmlDoc.CreateAttribute("name");
				attrValue = xmlDoc.CreateAttribute("value");
				String[] osValues = OSDetails[i].Split(_delimiterCharsEquals);
				if(osValues.Length>1){
					// Attached only once a pair is found, so skipped parts leave no empty
					// attribute element.
					systemInfo.AppendChild(attribute);
					
					attrName.Value = osValues[0];
					attrValue.Value = osValues[1];
					attribute.Attributes.Append(attrName);
					attribute.Attributes.Append(attrValue);
				}
			}

		    //source Info
		    XmlNode sourceInfo = xmlDoc.CreateElement("element");
		    payLoadRootNode.AppendChild(sourceInfo);
		    attrName = xmlDoc.CreateAttribute("name");
		    attrName.Value = "source";
		    sourceInfo.Attributes.Append(attrName);
		    
			typeElem = xmlDoc.CreateAttribute("type");
		    typeElem.Value = "sourceDetails";
		    sourceInfo.Attributes.Append(typeElem);

		    seqNum = xmlDoc.CreateAttribute("sequence-id");
		    seqNum.Value = "2";
		    sourceInfo.Attributes.Append(seqNum);
		    
			attribute = xmlDoc.CreateElement("attribute");
		    sourceInfo.AppendChild(attribute);
		    attrName = xmlDoc.CreateAttribute("name");
		    attrValue = xmlDoc.CreateAttribute("value");
		    attrName.Value = "launchPoint";
		    attrValue.Value = saveData.SourceId;
		    attribute.Attributes.Append(attrName);
		    attribute.Attributes.Append(attrValue);
		    
		    attribute = xmlDoc.CreateElement("attribute");
		    sourceInfo.AppendChild(attribute);
		    attrName = xmlDoc.CreateAttribute("name");
		    attrValue = xmlDoc.CreateAttribute("value");
		    attrName.Value = "contextId";
		    attrValue.Value = saveData.ContextId;
		    attribute.Attributes.Append(attrName);
		    attribute.Attributes.Append(attrValue);
		    
		    attribute = xmlDoc.CreateElement("attribute");
		    sourceInfo.AppendChild(attribute);
		    attrName = xmlDoc.CreateAttribute("name");
		    attrValue = xmlDoc.CreateAttribute("value");
		    attrName.Value = "contextRevision";
		    attrValue.Value = saveData.ContextRevision;
		    attribute.Attributes.Append(attrName);
		    attribute.Attributes.Append(attrValue);


		    //feedback Info
		    XmlNode mainFeedback = xmlDoc.CreateElement("element");
		    payLoadRootNode.AppendChild(mainFeedback);
		    attrName = xmlDoc.CreateAttribute("name");
		    attrName.Value = "feedback";
		    mainFeedback.Attributes.Append(attrName);
		    
		    typeElem = xmlDoc.CreateAttribute("type");
		    typeElem.Value = "QuestionsAndComments";
		    mainFeedback.Attributes.Append(typeElem);

		    seqNum = xmlDoc.CreateAttribute("sequence-id");
		    seqNum.Value = "3";
		    mainFeedback.Attributes.Append(seqNum);
		    
			// The trailing ';' leaves an empty last part, which the length check drops;
			// "mainOption=" still splits into two parts and yields an attribute with an empty
			// value.
			String[] questionaireValues = saveData.QuestionaireInfo.Split(_delimiterCharsSemiColon);
			for (short i = 0; i <= questionaireValues.Length - 1; i++)
			{
				attribute = xmlDoc.CreateElement("attribute");
				attrName = xmlDoc.CreateAttribute("name");
				attrValue = xmlDoc.CreateAttribute("value");
				String[] values = questionaireValues[i].Split(_delimiterCharsEquals);
				if (values.Length > 1)
				{
					mainFeedback.AppendChild(attribute);

					attrName.Value = values[0];
					attrValue.Value = values[1];
					attribute.Attributes.Append(attrName);
					attribute.Attributes.Append(attrValue);
				}
			}

			attribute = xmlDoc.CreateElement("attribute");
			mainFeedback.AppendChild(attribute);
			attrName = xmlDoc.CreateAttribute("name");
			attrValue = xmlDoc.CreateAttribute("value");
			attrName.Value = "comments";
			// Empty unless an answer was chosen, from the constructor default.
			attrValue.Value = saveData.Comments;
			attribute.Attributes.Append(attrName);
			attribute.Attributes.Append(attrValue);
		    
			// UTF-8 output with four-space indentation.
			XmlTextWriter xmlWriter = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);
		    xmlWriter.Formatting = Formatting.Indented;
		    xmlWriter.Indentation = 4;
			xmlDoc.Save(xmlWriter);
			// Closing flushes and releases the file; SendInputData reopens it right after to
			// compute the checksum.
			xmlWriter.Close();
	    }

        /// <summary>
        /// Reads the ModelNumber entry from the INI file named by RStonePost under the HKEY_USERS
        /// .DEFAULT key; returns empty when the key, file or entry is missing.
        /// </summary>
        private string GetModelNumberForCPC()
        {
            string modelNumber = "";
            try
            {
                RegistryKey rsKey = Microsoft.Win32.Registry.Users.OpenSubKey(@".DEFAULT\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders\HP\HPQware", false);

                if (rsKey == null)
                {
                    DebugMessage("RSKey is not present", false);
                }
                else
                {
                    string rsFileName = Convert.ToString(rsKey.GetValue("RStonePost", ""));

                    modelNumber = getINIValue(rsFileName, "ModelNumber=");
                }
            }
            catch (Exception exp)
                {
                    DebugMessage("Error getting CPC ModelNumber: " + exp.Message, false);
                }

            return modelNumber;
        }

        /// <summary>
        /// Tries three sources in turn, each only while the value is still empty: SKUNumber of
        /// Win32_ComputerSystemProduct, SystemSKU of MS_SystemInformation in root/wmi, then an XML
        /// file in the folder of a path stored under the HPSI registry key.
        /// </summary>
        private string GetModelNumberForNPC()
        {
            String modelPath = "";
            String modelNumber = "";

			// For Norway machine, HPQMIM cannot get SKU value. 
			// So here changes to get SKU value from WMI
			try
			{
				ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_ComputerSystemProduct");

				foreach (System.Management.ManagementObject wmiInfo in searcher.Get())
				{
					// With several instances the last one wins; a null property throws on
					// ToString, and the catch keeps whatever was read before.
					modelNumber = wmiInfo["SKUNumber"].ToString();
				}
				DebugMessage("model obtained from WMI->Win32_ComputerSystemProduct->SKUNumber: " + modelNumber, false);
			}
			catch (System.Exception e)
			{
				DebugMessage("Error obtaining SKUNumber from Win32_ComputerSystemProduct: " + e.Message, false);
			}

			if (String.IsNullOrEmpty(modelNumber)){
				try
				{
					ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root/wmi", "Select * from MS_SystemInformation");

					foreach (System.Management.ManagementObject wmiInfo in searcher.Get())
					{
						modelNumber = wmiInfo["SystemSKU"].ToString();
					}
					DebugMessage("model obtained from WMI->MS_SystemInformation->SystemSKU: " + modelNumber, false);
				}
				catch (System.Exception e)
				{
					DebugMessage("Error obtaining SystemSKU from MS_SystemInformation: " + e.Message, false);
				}
			}
			if (String.IsNullOrEmpty(modelNumber))
			{
				RegistryKey rsKey = null;
				try
				{
                    try
                    {
                        //Open hpHPSF directory 64 Bit or 32 Bit
                        rsKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\MellaDor\HPActiveSupport\HPSI", false);
                        if (rsKey == null)
                            rsKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\MellaDor\HPActiveSupport\HPSI", false);

                        if (rsKey != null)
                        {
                            // launchPath is preferred; Path is the fallback when launchPath is
                            // missing or empty.
                            modelPath = System.Convert.ToString(rsKey.GetValue("launchPath", ""));
                            if (string.IsNullOrEmpty(modelPath))
                                modelPath = System.Convert.ToString(rsKey.GetValue("Path", ""));
                        }
                    }
                    catch (System.Exception) { }

					if (!string.IsNullOrEmpty(modelPath))
					{
						// Cuts off the file name to get its folder; a value with no backslash
						// makes LastIndexOf return -1, so Substring throws and the outer catch
						// logs it.
						modelPath = modelPath.Substring(0, modelPath.LastIndexOf("\\"));

						// systeminfoaa.xml is used when present; SystemInfoSI.xml is checked only
						// if it isn't.
						if (System.IO.File.Exists(modelPath + @"\systeminfoaa.xml"))
						{
							System.Xml.XmlDocument modelxml = new System.Xml.XmlDocument();
							// With no resolver, external DTDs or entities named in the file aren't
							// fetched.
							modelxml.XmlResolver = null;
							try
							{
								modelxml.Load(modelPath + @"\systeminfoaa.xml");

								// If any step of the path is missing, SelectSingleNode returns
								// null and InnerText throws; the catch then logs it and leaves
								// modelNumber unchanged.
								modelNumber = modelxml.SelectSingleNode("/CIM/MESSAGE/MULTIREQ/SIMPLEREQ/IMETHODCALL/IPARAMVALUE/INSTANCE[@CLASSNAME='Win32_ComputerSystemProduct']/PROPERTY[@NAME='SKUNumber']/VALUE").InnerText;
								DebugMessage("model obtained from systeminfoaa.xml->SKUNumber: " + modelNumber, false);
							}
							catch (System.Exception e)
							{
								DebugMessage("Error parsing systeminfoaa.xml : " + e.Message, false);
							}
						}

						else if (System.IO.File.Exists(modelPath + @"\SystemInfoSI.xml"))
						{
							System.Xml.XmlDocument modelxml = new System.Xml.XmlDocument();
							modelxml.XmlResolver = null;
							try
							{
								modelxml.Load(modelPath + @"\SystemInfoSI.xml");
								// The path is relative to the root element: its
								// Win32_ComputerSystemProduct child, then SKUNumber.
								modelNumber = modelxml.DocumentElement.SelectSingleNode("Win32_ComputerSystemProduct/SKUNumber").InnerText;
								DebugMessage("model obtained from SystemInfoSI.xml->Win32_ComputerSystemProduct->SKUNumber: " + modelNumber, false);
							}
							catch (System.Exception e)
							{
								DebugMessage("Error parsing SystemInfoSI.xml : " + e.Message, false);
							}
						}
					}
				}
				catch (System.Exception e)
				{
					DebugMessage("Error getting NPC ModelNumber: " + e.Message, false);
				}
			}
            return modelNumber;
        }

        /// <summary>
        /// Returns the text after searchStr up to the next carriage return; the search ignores
        /// case, but the result keeps the file's case. Example: "ModelNumber=ABC" followed by CR LF
        /// gives idx 0 and idx2 15, so Substring(12, 3) is "ABC". The first match wins even inside
        /// a longer key, and a match on a last line without a carriage return returns empty.
        /// </summary>
        private string getINIValue(string RSFile, string searchStr)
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
                    if (idx >= 0){
                        int idx2 = fileContent.IndexOf("\r", idx);
                        if (idx2 > 0)
                        {
                            retValue = fileContent.Substring(idx + searchStr.Length, idx2 - idx - searchStr.Length);
                        }
                    }
                }
                else
                {
                    DebugMessage(RSFile + ": does not exist", false);
                }
            }
            catch (Exception e)
            {
                DebugMessage("Error getting INI Value for " + searchStr + " in " + RSFile + " : " + e.Message, false);
            }
            return retValue;
        }

        //here for debugging, but only shows up if IsDebug is true
        public void DebugMessage(string msg, bool popup=false)
        {
            // Nothing happens unless _isDebug is true; popup adds a message box before the log
            // line.
            if (_isDebug)
            {
                if (popup)
                    Interaction.MsgBox(msg, MsgBoxStyle.Exclamation);

                if (_logFile == null)
                {
                    try
                    {
                        // The log goes to the machine-wide application data folder, not the
                        // per-user folder used for the .cee files.
                        String Path = System.Windows.Forms.Application.CommonAppDataPath + @"\logs";
                        if (!Directory.Exists(Path)) { Directory.CreateDirectory(Path);}
                        _logFile = new StreamWriter(Path + @"\GARBENO.log", true);
                    }
                    catch (Exception)
                    {
                        // If the log can't be opened, the message is dropped.
                        return;
                    }
                }

                _logFile.WriteLine(Convert.ToString(DateAndTime.Now) + ": " + msg);
                // Closed after every line so nothing stays buffered or locked between calls.
                _logFile.Close();
                _logFile = null;
            }
        }
	}
}
