/*
 * Loads the settings pane's controls from the stored configuration and the running managers, then
 * validates and writes them back when the user saves or applies. On load, the connection provider
 * list is either shown from the cached copy or fetched through a queued work item, while Save and
 * Apply stay disabled until the fetch finishes or fails. Profiles, core system modes, GPS devices,
 * GPS device configs and GPS values are filled in dependent order, because each step reads the
 * selection made by the one before it. Saving writes colour scheme, messaging, connection profile
 * and GPS settings in a fixed order, then tells the managers to reload their configuration. The
 * myIsLoading and myProvidersLoading flags are raised while the combos are being filled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1List;
using log4net;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.cmm.netprov;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.exceptions;
using org.fentetix.cmcf.gis;
using org.fentetix.cmcf.gis.gps;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.incidents;
using org.fentetix.client.workItems;

namespace org.fentetix.client {
	public partial class frmConfigSettings : frmWorkPane {
		/// <summary>
		/// Steps run in dependency order: the GPS config combo reads the device combo's selection,
		/// so PopulateGPSDevicesCbo must run before PopulateGPSDevicesConfigCbo, and profiles must
		/// exist before SelectLoggedInProfile can pick one.
		/// </summary>
		private void frmConfigSettings_Load(object sender, EventArgs e) {
			myIsLoading = true;

			// A null cached list starts an asynchronous fetch that shows a placeholder and
			// disables the provider combo, Save and Apply until the work item completes or fails;
			// otherwise the combo is filled at once from the cache.
			if (CMCFManager.GetInstance().CMM.ConnectionProviderList == null)
				GetConnProviderList();
			else
				PopulateProviderList();

			ArrayList profiles = Config.GetConnectionProfileNames();
			PopulateProfilesCbo(profiles);

			PopulateModesCbo();

			PopulateServerIp();

			PopulateWebServicesIp();

			// Agency profile data is requested only when a non-null, non-empty security token
			// exists; without one, the terminal id controls are disabled with a message.
			string sToken = CMCFManager.GetInstance().CMM.SecurityToken;
			if ( sToken != null && sToken != String.Empty )
				GetAgencyProfile();
			else
				DisableTerminalId("You are not logged in.");

            //Add others
            PopulateTerminalId();
			
			PopulateColorSchemeList();

			PopulateLabelTypeList();

			PopulateColorSchemes();

			PopulateMessagingSettings();

            SelectGPSType();

            PopulateGPSDevicesCbo();

            PopulateGPSDevicesConfigCbo();

            PopulateLocalThemesCombo();

			// The General and Appearance tabs appear only with a non-empty username and a token
			// that is not blank after trimming, which is a stricter token test than the one used
			// above.
			if (CMCFManager.GetInstance().CMM.Username != string.Empty &&
				CMCFManager.GetInstance().CMM.SecurityToken != null && CMCFManager.GetInstance().CMM.SecurityToken.Trim()!= string.Empty) {
				c1DtpAppearance.TabVisible = true;
				c1DtpGeneral.TabVisible = true;
				c1DtpGeneral.Show();
			} else {
				c1DtpAppearance.TabVisible = false;
				c1DtpGeneral.TabVisible = false;
			}

			// Pending window messages are processed while myIsLoading is still true, so any
			// handlers they run still see the loading state.
			Application.DoEvents();

			myIsLoading = false;

            // The AVL group box is only ever made visible here, never hidden, so when AVL is off
            // its visibility stays as the designer set it.
            if(isAVLActive()){
                AVLGroupBox.Visible = true;
            }
		}

        /// <summary>
        /// Returns true only for the exact lowercase text "true" in the user-level coreSystemConfig
        /// "avl" setting; "True", "1" or a missing value all give false.
        /// </summary>
        protected bool isAVLActive()
        {
            String avlSetting = Config.ReadConfigInfo("coreSystemConfig", "avl", SettingType.USER);
            if (avlSetting != null && avlSetting == "true")
            {
                return true;
            }
            return false;
        }

		private void PopulateModesCbo() {
			ArrayList modes = Config.GetCoreSystemConfigModeNames();
			PopulateModesCbo(modes);
		}


        private void PopulateGPSDevicesCbo()
        {
            try {
                Utils.SetC1CboLook(c1CboGPSDevices);
                c1CboGPSDevices.DataSource = null;
                c1CboGPSDevices.ClearItems();

                // The hashtable's values become the display text and its keys become the item
                // values, so selections and saved settings hold the key. Hashtable enumeration
                // order is unspecified, so the combo order is not guaranteed.
                Hashtable availableGPSDevices = LocationManager.GetInstance().GetSupportedGPSDevices();
                ListItem[] items = new ListItem[availableGPSDevices.Count];
                int index = 0;
                foreach (string key in availableGPSDevices.Keys)
                {
                    items[index++] = new ListItem((string)availableGPSDevices[key], key);
                }

                Utils.PopulateC1Cbo(c1CboGPSDevices, items);
                // The saved device is selected only after the items exist; SelectGPSDeviceCbo
                // skips null or empty ids and leaves the default selection in place.
                SelectGPSDevice();
            } catch (Exception ex) {
                myLog.Error("PopulateGPSDevicesCbo failed.", ex);
            }
        }

        private void PopulateGPSDevicesConfigCbo()
        {
            try {
                Utils.SetC1CboLook(c1CboGPSDeviceConfigs);
                c1CboGPSDeviceConfigs.DataSource = null;
                c1CboGPSDeviceConfigs.ClearItems();

                Utils.SetC1CboLook(c1BaudCombo);
                c1BaudCombo.DataSource = null;
                c1BaudCombo.ClearItems();

                // The config list and value controls are rebuilt only when the device combo has a
                // non-blank selected value; otherwise the config and baud combos stay empty after
                // the clearing above.
                if (c1CboGPSDevices.SelectedValue != null)
                {
                    string myGPSDeviceGUID = c1CboGPSDevices.SelectedValue.ToString().Trim();
                    if(myGPSDeviceGUID!=""){
                        setVisibleGPSDeviceConfigs(myGPSDeviceGUID);
                    }                      
                }

                // The saved config and saved value are applied only after the lists for the
                // selected device have been rebuilt, so a saved value can find its matching entry.
                SelectGPSDeviceConfig();
                SelectGPSDeviceValue();

            } catch (Exception ex) {
                myLog.Error("PopulateGPSDevicesCbo failed.", ex);
            }
        }

        private void PopulateModesCbo(ArrayList modes) {
			try {
				Utils.SetC1CboLook(c1cboMode);
				c1cboMode.DataSource = null;
				c1cboMode.ClearItems();

				// Slot 0 always holds NORMAL and the stored modes follow in order; for example,
				// two modes give three items: NORMAL, the first mode, the second mode.
				ListItem[] items = new ListItem[modes.Count + 1];
				items[0] = new ListItem(NORMAL, NORMAL);
				int j = 1;
				foreach (string mode in modes)
					items[j++] = new ListItem(mode, mode);

				Utils.PopulateC1Cbo(c1cboMode, items);

				SelectCurrentMode();
			} catch(Exception modesEx) {
				myLog.Error("PopulateModesCbo failed.", modesEx);
			}
		}

		/// <summary>
		/// The combo is laid out as NEW, DEFAULT, then the stored profile names in reverse; for
		/// example, profiles [A, B, C] become NEW, DEFAULT, C, B, A. myProvidersLoading is cleared
		/// in the finally block, so it drops even when filling fails.
		/// </summary>
		private void PopulateProfilesCbo(ArrayList profiles) {
			try {
				myProvidersLoading = true;

				Utils.SetC1CboLook(c1cboProfile);
				c1cboProfile.DataSource = null;
				c1cboProfile.ClearItems();
				ListItem[] items = new ListItem[profiles.Count + 2];
				items[0] = new ListItem(NEW, NEW);	 // NEW item
				items[1] = new ListItem(DEFAULT, DEFAULT);
				// Insert into combo in reverse order
				for (int i = 0; i < profiles.Count; i++)
					items[i+2] = new ListItem(profiles[profiles.Count - i - 1].ToString(), profiles[profiles.Count - i - 1].ToString());

				Utils.PopulateC1Cbo(c1cboProfile, items);

				SelectLoggedInProfile();
			} catch(Exception ex) {
				myLog.Error("PopulateProfilesCbo failed.", ex);
			} finally {
				myProvidersLoading = false;
			}
		}

		/// <summary>
		/// Falls back to DEFAULT when the current profile name is empty or not in the combo. The
		/// delete button and profile controls are enabled only for a named profile, and the mode is
		/// reselected afterwards.
		/// </summary>
		private void SelectLoggedInProfile() {
			string profileName = Config.GetCurrentConnectionProfileName();
			// FindStringExact checks the display text, which equals the value for every profile
			// item, so the following SelectedValue assignment finds the same entry.
			if (profileName != string.Empty && c1cboProfile.FindStringExact(profileName) != -1) {
				c1cboProfile.SelectedValue = profileName;
				cmdDeleteProfile.Enabled = true;
				EnableProfileControls();
			} else {
				c1cboProfile.SelectedValue = DEFAULT;
				cmdDeleteProfile.Enabled = false;
				DisableProfileControls();
			}

			SelectCurrentMode();
		}

		private void SelectCurrentMode() {
			string modeName = Config.GetCurrentCoreSystemConfigModeName();
			SelectModeCbo(modeName);
		}

        private void SelectGPSType() 
        {
            string gpsType = Config.GPSType;
            myLog.Debug("Setting GPS type to:" + gpsType);
            // Only the exact text "Auto" or "Manual" selects those options; anything else,
            // including the empty string SaveSettings writes for no GPS, selects No GPS.
            if (gpsType == "Auto")
                radioAutoGPS.Checked = true;
            else if (gpsType == "Manual")
                radioManualGPS.Checked = true;
            else
                radioNoGPS.Checked = true;
        }

        /// <summary>
        /// The device is looked up by deviceID to learn whether its value is a port or a baud rate
        /// before the value is applied.
        /// </summary>
        private void SetGPSDevice(string deviceID, string deviceConfig, string deviceValue)
        {
            SelectGPSDeviceCbo(deviceID);
            SelectGPSDeviceConfigCbo(deviceConfig);
            GPSConfig myGPSdevice = LocationManager.GetInstance().GetGPSDeviceConfig(deviceID);
            SelectGPSDeviceValue(deviceValue, myGPSdevice.gpsValueTypes);
        }
        private void SelectGPSDevice()
        {
            string myGPSDevice = Config.GPSDevice;
            SelectGPSDeviceCbo(myGPSDevice);
        }

        private void SelectGPSDeviceCbo(string myGPSDeviceGUID)
        {
            if (myGPSDeviceGUID != String.Empty && myGPSDeviceGUID != null)
            {
                c1CboGPSDevices.SelectedValue = myGPSDeviceGUID;
            }
        }

        private void SelectGPSDeviceConfig()
        {
            string myGPSDeviceConfig = Config.GPSDeviceConfig;
            SelectGPSDeviceConfigCbo(myGPSDeviceConfig);
        }

        private void SelectGPSDeviceValue()
        {
            // The value type comes from the configuration of the device stored in
            // Config.GPSDevice, not from whatever the device combo currently shows.
            GPSConfig myGPSDevice = LocationManager.GetInstance().GetGPSDeviceConfig(Config.GPSDevice);

            string myGPSDevicevalue = Config.GPSDeviceValue;
            SelectGPSDeviceValue(myGPSDevicevalue, myGPSDevice.gpsValueTypes);
        }

        /// <summary>
        /// Records the value type in GPSConfigValueType, which SaveSettings later uses to choose
        /// which control to save from. A null or empty value leaves both the controls and
        /// GPSConfigValueType unchanged. Port text that is not an integer throws inside the try and
        /// is only logged.
        /// </summary>
        private void SelectGPSDeviceValue(string myGPSDeviceValue, GPSConfigValueTypes.GPSValueTypes gpsValue)
        {
            if (myGPSDeviceValue != String.Empty && myGPSDeviceValue != null)
            {
                try
                {
                    GPSConfigValueType = gpsValue;
                    if (gpsValue == GPSConfigValueTypes.GPSValueTypes.port)
                    {
                        int port = Convert.ToInt32(myGPSDeviceValue);
                        // Maximum is raised before Value is assigned so that a port above the
                        // control's previous maximum, such as 50000, can be accepted.
                        GPSNumeric.Maximum = 100000;
                        GPSNumeric.Value = port;
                    }
                    if (gpsValue == GPSConfigValueTypes.GPSValueTypes.baud)
                    {
                        c1BaudCombo.SelectedValue = myGPSDeviceValue;
                    }
                }
                catch (Exception ex)
                {
                    myLog.Error("Unable to parse device value", ex);
                }
            }
        }

        private void SelectGPSDeviceConfigCbo(string myGPSDeviceConfig)
        {
            if (myGPSDeviceConfig != String.Empty && myGPSDeviceConfig != null)
            {
                c1CboGPSDeviceConfigs.SelectedValue = myGPSDeviceConfig;
            }
        }

        /// <summary>
        /// Fills the config combo and the value control for one device. A null Devices list hides
        /// the config combo, and a null DefaultValue hides the numeric box, the baud combo and
        /// their label. Otherwise the value type picks either the baud combo or the port box.
        /// </summary>
        private void setVisibleGPSDeviceConfigs(string myGPSDeviceGUID)
        {
            try
            {
                GPSConfig myGPSDevice = LocationManager.GetInstance().GetGPSDeviceConfig(myGPSDeviceGUID);
                //config labels
                if (myGPSDevice.Devices == null)
                {
                    c1CboGPSDeviceConfigs.Visible = false;
                }
                else
                {

                    List<string> myDeviceConfigs = myGPSDevice.Devices;
                    // Each device config string serves as both display text and value, so the
                    // saved gpsDeviceConfig is the string itself.
                    ListItem[] items = new ListItem[myGPSDevice.Devices.Count];
                    int index = 0;
                    foreach (string key in myDeviceConfigs)
                    {
                        items[index++] = new ListItem(key, key);
                    }

                    Utils.PopulateC1Cbo(c1CboGPSDeviceConfigs, items);
                    c1CboGPSDeviceConfigs.Visible = true;
                }

                //config value
                if (myGPSDevice.DefaultValue == null)
                {
                    GPSNumeric.Visible = false;
                    c1BaudCombo.Visible = false;
                    DeviceLabel.Visible = false;
                }
                else
                {
                    DeviceLabel.Visible = true;

                    // The type is set here as well, so a save records the right control's value
                    // even when no value was stored before.
                    GPSConfigValueType = myGPSDevice.gpsValueTypes;

                    if (myGPSDevice.gpsValueTypes == GPSConfigValueTypes.GPSValueTypes.baud)
                    {
                        // The baud list is fixed at four rates; a DefaultValue of, for example,
                        // "9600" selects the third entry, and a value outside the list matches
                        // nothing.
                        ListItem[] items = new ListItem[4];
                        items[0] = new ListItem("2400", "2400");
                        items[1] = new ListItem("4800", "4800");
                        items[2] = new ListItem("9600", "9600");
                        items[3] = new ListItem("19200", "19200");
                        Utils.PopulateC1Cbo(c1BaudCombo, items);


                        c1BaudCombo.SelectedValue = myGPSDevice.DefaultValue;

                        GPSNumeric.Visible = false;
                        c1BaudCombo.Visible = true;
                        DeviceLabel.Text = "Baud Rate";
                    }
                    else
                    {
                        // Any type other than baud is treated as a socket port. A DefaultValue
                        // that is not an integer throws into the catch below, leaving the label
                        // visible with its earlier text.
                        int port = Convert.ToInt32(myGPSDevice.DefaultValue);
                        GPSNumeric.Maximum = 100000;
                        GPSNumeric.Value = port;
                        GPSNumeric.Visible = true;
                        c1BaudCombo.Visible = false;
                        DeviceLabel.Text = "Socket Port";
                    }

                }
            }
            catch (Exception ex) {
                myLog.Error("Unable to set gps device", ex);
            }
        }

        /// <summary>
        /// A null or empty mode name, or one not found among the display texts, selects NORMAL,
        /// which is how SaveConnectionProfile's empty mode name is shown again.
        /// </summary>
        private void SelectModeCbo(string modeName) {
			// IF the mode name is null or has not been set then leave it at Normal.
			if (modeName == null)
				modeName = string.Empty;

			if (modeName != string.Empty && c1cboMode.FindStringExact(modeName) != -1) {
				c1cboMode.SelectedValue = modeName;
			} else {
				c1cboMode.SelectedValue = NORMAL;
			}
		}

		/// <summary>
		/// The scheme is assigned as the combo's text rather than selected by value.
		/// </summary>
		private void PopulateColorSchemes() {
			string colorScheme = ClientConfig.ColorScheme;
			cboColorSchemes.Text = colorScheme;
		}

		private void PopulateServerIp() {
			txtServerIp.Text = Config.GetInstance().ServerIp;
		}

		private void PopulateWebServicesIp() {
			txtWebSvcsServerIp.Text = Config.GetInstance().WebServicesServerIp;
		}

		/// <summary>
		/// Index 0 is always Manual with value "None", and provider k of the list sits at index k+1
		/// with ConfigName as text and ProviderDLL as value; for example, three providers give four
		/// items.
		/// </summary>
		private void PopulateProviderList() {
			try {
				c1cboProvider.DataSource = null;
				c1cboProvider.ClearItems();

				connProvList = CMCFManager.GetInstance().CMM.ConnectionProviderList;

				ListItem[] items;
				int j = 1;

				items = new ListItem[connProvList.Count+1]; 
				
				for(j=1;j<connProvList.Count+1;j++)
					items[j] = new ListItem(connProvList[j-1].ConfigName, connProvList[j-1].ProviderDLL);

				items[0] = new ListItem("Manual", "None"); 

				Utils.SetC1CboLook(c1cboProvider);
				
				Utils.PopulateC1Cbo(c1cboProvider, items);

				// The current default is matched on both DLL and config name: Manual/None selects
				// index 0, and a match at list position j selects j+1. With no match, the
				// selection stays whatever PopulateC1Cbo left.
				NetworkProviderConfig currNetProv = Config.GetInstance().DefaultConnectionProvider;
				if (currNetProv.ProviderDLL == "None" && currNetProv.ConfigName == "Manual") {
					c1cboProvider.SelectedIndex = 0;
				} else {
					for(j=0; j<connProvList.Count; j++) {
						if (connProvList[j].ProviderDLL == currNetProv.ProviderDLL && connProvList[j].ConfigName == currNetProv.ConfigName) {
							c1cboProvider.SelectedIndex = j+1;
							break;
						}
					}
				}

				// These three controls are disabled while GetConnProviderList is fetching the
				// list; they are enabled again here once the list is shown, or when it fails.
				c1cboProvider.Enabled = true;
				cmdSave.Enabled = true;
				cmdApply.Enabled = true;

			} catch(Exception ex) {
				myLog.Error("PopulateProviderList failed.", ex);
			}
		}

		private void PopulateMessagingSettings() {
			mychkDockIncomingMsg.Checked = ClientConfig.GetInstance().DockNewIncomingMessagePanes;
			mychkDockOutGoingMsg.Checked = ClientConfig.GetInstance().DockNewOutGoingMessagePanes;
			mychkDockChatRooms.Checked = ClientConfig.GetInstance().DockNewChatRoomPanes;


			mychkMsgPlaySound.Checked = ClientConfig.GetInstance().PlaySoundOnMessage;
			mychkMsgFlash.Checked = ClientConfig.GetInstance().FlashMessageFormOnMessage;
			mychkMsgHighlightButton.Checked = ClientConfig.GetInstance().HighlightMessagingButton;

			mychkOnInstantMsg.Checked = ClientConfig.GetInstance().AlertOnOneToOneMessage;
			mychkOnChatRoomMsg.Checked = ClientConfig.GetInstance().AlertOnGroupChatMessage;
			mychkOnIncidentMsg.Checked = ClientConfig.GetInstance().AlertOnIncidentChatMessage;
		}

		/// <summary>
		/// Short-circuit evaluation means SaveSettings runs only after validation passes, and the
		/// pane closes only when both succeed. stopGPS runs in every case that does not throw,
		/// including failed validation.
		/// </summary>
		private void cmdSave_Click(object sender, EventArgs e) {
			myLog.Debug("Starting save");

            try{
                if (ValidateNetworkConfigInput() && SaveSettings())
                {
                    CloseConfigSettings();
                }
                LocationManager.GetInstance().stopGPS();

            }catch(Exception ex){
                myLog.Error("Error saving", ex);
            }

			myLog.Debug("Finished save");
		}

		private void DisplayNetworkConfigError(string err) {
			lblNetworkConfigMsg.ForeColor = Color.Red;
			lblNetworkConfigMsg.Text = err;
		}

		private void DisplayNetworkConfigMsg(string msg) {
			lblNetworkConfigMsg.ForeColor = Color.Blue;
			lblNetworkConfigMsg.Text = msg;
		}

		private void HideNetworkConfigMsg() {
			lblNetworkConfigMsg.ForeColor = Color.Blue;
			lblNetworkConfigMsg.Text = "";
		}

		/// <summary>
		/// Checks run in a fixed order and stop at the first failure, showing a red message and
		/// focusing the failing control. A NEW profile needs a non-blank name that no stored
		/// profile matches case-insensitively. The connection monitor address only needs to be
		/// non-blank, while the web services address must pass IsValidIP.
		/// </summary>
		private bool ValidateNetworkConfigInput() {
			bool bRetVal = false;
			
			HideNetworkConfigMsg();

			if (c1cboProfile.SelectedValue.ToString() == NEW) {
				string newProfile = txtProfileName.Text.Trim();
				if (newProfile != string.Empty) {
					ArrayList profiles = Config.GetConnectionProfileNames();
					foreach(string profile in profiles) {
						if (profile.ToUpper() == newProfile.ToUpper()) {
							DisplayNetworkConfigError("Profile with this name already exists.");
							txtProfileName.Focus();
							return false;

						}
					}
					bRetVal = true;
				} else {
					DisplayNetworkConfigError("Profile Name is missing.");
					txtProfileName.Focus();
					return false;
				}
			}

			if (c1cboProvider.Text.Trim() != string.Empty) {
				bRetVal = true;
			} else {
				DisplayNetworkConfigError("Please select Connection Provider.");
				c1cboProvider.Focus();
				return false;
			}

			if (txtServerIp.Text.Trim() != "") {
				bRetVal = true;
			} else {
				DisplayNetworkConfigError("Connection Monitor value is missing.");
				txtServerIp.Focus();
				return false;
			}
			if (IsValidIP(txtWebSvcsServerIp.Text.Trim())){
				bRetVal = true; 
			} else {
				DisplayNetworkConfigError("Invalid FenteTix Server value.");
				txtWebSvcsServerIp.Focus();
				return false;
			}

			return bRetVal;
		}

		private bool IsValidIP(string ipAddress) {
			string pattern = @"^(http(s://|://))?([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}(:\d{1,5})?$";
			Regex r = new Regex(pattern);
			bool bRetVal = false;
			if (ipAddress == "") {
				bRetVal = false;
			} else {
				bRetVal = r.IsMatch(ipAddress);
			}
			return bRetVal;
		}


		public void DisplayNetworkTab() {
			c1DockTabConfig.SelectedTab = c1DtpNetwork;
		}

		/// <summary>
		/// A colour scheme that fails to save switches to the Appearance tab and returns false
		/// before anything else is written. A failure in SaveConnectionProfile is rethrown, caught
		/// here and shown, so the GPS settings after it are not written.
		/// </summary>
		private bool SaveSettings() {
			bool bRetVal = false;
      
			try {
				if (!ctrAppearance.SaveColorScheme()) {
					c1DockTabConfig.SelectedTab = c1DtpAppearance;
					return false;
				}

				PopulateLocalThemesCombo();	

				ClientConfig.GetInstance().DockNewIncomingMessagePanes = mychkDockIncomingMsg.Checked;
				ClientConfig.GetInstance().DockNewOutGoingMessagePanes = mychkDockOutGoingMsg.Checked;
				ClientConfig.GetInstance().DockNewChatRoomPanes = mychkDockChatRooms.Checked;

				
				ClientConfig.GetInstance().PlaySoundOnMessage = mychkMsgPlaySound.Checked;
				ClientConfig.GetInstance().FlashMessageFormOnMessage = mychkMsgFlash.Checked;
				ClientConfig.GetInstance().HighlightMessagingButton = mychkMsgHighlightButton.Checked;

				ClientConfig.GetInstance().AlertOnOneToOneMessage = mychkOnInstantMsg.Checked;
				ClientConfig.GetInstance().AlertOnGroupChatMessage = mychkOnChatRoomMsg.Checked;
				ClientConfig.GetInstance().AlertOnIncidentChatMessage = mychkOnIncidentMsg.Checked;

				ClientConfig.GetInstance().SaveMessagingSettings();

				SaveConnectionProfile();

                // No GPS is stored as an empty gpsType, which SelectGPSType maps back to the No
                // GPS option.
                if (radioNoGPS.Checked)
                    Config.WriteConfigInfo("coreSystemConfig/Mapping", "gpsType", "", SettingType.USER);
                else if (radioAutoGPS.Checked)
                    Config.WriteConfigInfo("coreSystemConfig/Mapping", "gpsType", "Auto", SettingType.USER);
                else
                    Config.WriteConfigInfo("coreSystemConfig/Mapping", "gpsType", "Manual", SettingType.USER);

                if (c1CboGPSDevices.SelectedValue == null)
                    Config.WriteConfigInfo("coreSystemConfig/Mapping", "gpsDevice", "", SettingType.USER);
                else
                {
                    Config.WriteConfigInfo("coreSystemConfig/Mapping", "gpsDevice", c1CboGPSDevices.SelectedValue.ToString(), SettingType.USER);
                }

                if (c1CboGPSDeviceConfigs.SelectedValue == null)
                    Config.WriteConfigInfo("coreSystemConfig/Mapping", "gpsDeviceConfig", "", SettingType.USER);
                else
                {
                    Config.WriteConfigInfo("coreSystemConfig/Mapping", "gpsDeviceConfig", c1CboGPSDeviceConfigs.SelectedValue.ToString(), SettingType.USER);
                }

                // A baud type with no selected rate writes nothing and leaves the stored value as
                // it was; any other type writes the numeric box's value even when that box is
                // hidden.
                if (GPSConfigValueType == GPSConfigValueTypes.GPSValueTypes.baud)
                {
                    if (c1BaudCombo.SelectedValue != null)
                        Config.WriteConfigInfo("coreSystemConfig/Mapping", "gpsDeviceValue", c1BaudCombo.SelectedValue.ToString(), SettingType.USER);
                }
                else
                {
                    Config.WriteConfigInfo("coreSystemConfig/Mapping", "gpsDeviceValue", GPSNumeric.Value.ToString(), SettingType.USER);
                }

                // The core system config model is reread so that it reflects the values just
                // written.
                Config.GetInstance().GetCurrentCoreSystemConfig(); //Update the model

				bRetVal = true;
			} catch (Exception ex) {
                myLog.Error("Settings Update Failed.\r\n" + ex.Message, ex);
				MessageBox.Show(this, "Settings Update Failed.\r\n" + ex.Message, "FenteTix v2", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return bRetVal;
		}

		private void SaveConnectionProfile() {
			try {
				// A token that is null, blank after trimming, or equal to the text of Guid.Empty
				// counts as not logged in.
				bool isLoggedInUser = (CMCFManager.GetInstance().CMM.SecurityToken != null && CMCFManager.GetInstance().CMM.SecurityToken.Trim().Length > 0 && CMCFManager.GetInstance().CMM.SecurityToken.Trim() != Guid.Empty.ToString());

				string profileName = String.Empty;
				// NEW takes the typed name, DEFAULT maps to an empty profile name, and any other
				// item uses its own value as the name.
				switch(c1cboProfile.SelectedValue.ToString()) {
					case NEW:
						profileName = txtProfileName.Text.Trim();
						break;
					case DEFAULT:
						profileName = String.Empty;
						break;
					default:		
						profileName = c1cboProfile.SelectedValue.ToString();
						break;
				}

				// The current profile name changes only when no user is logged in; the network
				// settings below are still saved under profileName either way.
				if (!isLoggedInUser)
					Config.ChangeCurrentConnectionProfileName(profileName);

				// The stored provider is "ConfigName|ProviderDLL". The Manual item has no entry in
				// connProvList, so FindNetworkProvider returns null and "Manual|None" is kept.
				string providerValue = "Manual|None";
				NetworkProviderConfig provider = FindNetworkProvider(((ListItem[])c1cboProvider.DataSource)[c1cboProvider.SelectedIndex]);
				if (provider != null) {
					providerValue = provider.ConfigName + "|" + provider.ProviderDLL;
				} 
				Config.GetInstance().SaveNetworkSettings(profileName, txtServerIp.Text.Trim(), txtWebSvcsServerIp.Text.Trim(), providerValue);

				string modeName = string.Empty;
				// NORMAL is stored as an empty mode name, which SelectModeCbo turns back into
				// NORMAL.
				if (c1cboMode.SelectedValue != null && c1cboMode.SelectedValue.ToString() != NORMAL)
					modeName = (string)c1cboMode.SelectedValue;

				Config.ChangeCurrentCoreSystemConfigMode(modeName);

				// Each manager reloads its configuration only after all of the writes above have
				// finished.
				CMCFManager.GetInstance().UpdateConfig();
				IncidentManager.GetInstance().UpdateConfig();
				CommonTasksManager.GetInstance().UpdateConfig();
			} catch (Exception ex) {
				myLog.Error("SaveConnectionProfile failed.", ex);
				// Rethrowing lets SaveSettings show the failure and return false instead of
				// treating the save as complete.
				throw;
			}
		}

		/// <summary>
		/// Both the value, matched against ProviderDLL, and the text, matched against ConfigName,
		/// must agree; returns null when no provider matches.
		/// </summary>
		private NetworkProviderConfig FindNetworkProvider(ListItem listItem) {
			for (int i = 0; i < connProvList.Count; i++) {
				if (connProvList[i].ProviderDLL == listItem.Value && connProvList[i].ConfigName == listItem.Text) {
					return connProvList[i];
				}
			}
			return null;
		}


		private void cmdCancel_Click(object sender, EventArgs e) {
			CloseConfigSettings();
		}

		private void CloseConfigSettings() {
			try {
                // The location handler is removed before Close and Dispose, so the location
                // manager no longer calls into this pane afterwards.
                LocationManager.GetInstance().Location -= MapWindow_Location;
				Close();
				Dispose();
			} catch (Exception ex) {
				myLog.Error("CloseConfigSettings failed. " + ex.Message, ex);
			}
		}

		private void frmConfigSettings_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			// Tag must hold the owning frmMain: another type makes the cast throw
			// InvalidCastException, and a null Tag throws NullReferenceException on the next line.
			frmMain frm = (frmMain)this.Tag;
			frm.EnableOptionsMenu();
		}

		private void GetConnProviderList() {
			try {
				c1cboProvider.DataSource = null;
				c1cboProvider.ClearItems();
				// The placeholder text stays in the disabled combo until PopulateProviderList
				// replaces the items or the failure handler re-enables it.
				c1cboProvider.Text = string.Empty;
				c1cboProvider.Text = "Retrieving data...";
				c1cboProvider.Enabled = false;
				cmdSave.Enabled = false;
				cmdApply.Enabled = false;

				// The completion handler fills the combo from the CMM's now-loaded list, and the
				// failure handler re-enables the controls disabled above.
				WIGetProviderList wiGetProviderList = new WIGetProviderList(CMCFManager.GetInstance().CMM, 7u, 2u, 2u);
				wiGetProviderList.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetProviderList_OnWorkItemComplete);
				wiGetProviderList.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetProviderList_OnWorkItemFailed);

				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetProviderList);
			} catch (Exception je) {
				myLog.Error(je.Message, je);
				MessageBox.Show(this, je.Message, "GetConnProviderList", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void wiGetProviderList_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
			PopulateProviderList();
			// The profile and mode are selected again after the provider list arrives, together
			// with the enabling of the profile controls.
			SelectLoggedInProfile();
		}

		private void wiGetProviderList_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
			MessageBox.Show(this, "Can't get connection providers.", "FenteTix v2", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			// GetConnProviderList disabled these while it fetched the list.
			c1cboProvider.Enabled = true;
			cmdSave.Enabled = true;
			cmdApply.Enabled = true;
		}

		/// <summary>
		/// Unlike Save, Apply leaves the pane open and does not stop GPS. The profile combo is
		/// rebuilt whatever SaveSettings returns, so a new profile appears and is selected when it
		/// became the current one.
		/// </summary>
		private void cmdApply_Click(object sender, EventArgs e) {			
            Console.WriteLine("Clicking Apply");
			if (ValidateNetworkConfigInput()) {
				SaveSettings();
				ArrayList profiles = Config.GetConnectionProfileNames();
				PopulateProfilesCbo(profiles);
			}
		}

        /// <summary>
        /// stop gps
        /// </summary>
        protected void stopGPS() 
        {
            // Stops GPS, removes the location handler, then blocks the calling thread for one
            // second before calling doConnect(false).
            LocationManager.GetInstance().stopGPS();
            LocationManager.GetInstance().Location -= MapWindow_Location;
            Thread.Sleep(1000);
            doConnect(false);
        }
	}
}
