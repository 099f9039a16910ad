/*
 * Event handlers for the configuration settings pane. They gate the Terminal ID groups on role,
 * login and profile, mark the settings as changed when options change, fill and apply the local
 * color theme list, prefill server addresses from the chosen network provider, and drive GPS
 * status and AVL listening. Several handlers catch exceptions and log them through myLog so
 * nothing reaches the UI. The theme combo is filled first, and SelectCurrentColorTheme then sets
 * its SelectedValue, the value that c1cboThemeName_SelectedValueChanged passes to ColorManager.
 * The myProvidersLoading and myIsLoading flags are kept elsewhere in the class, and they suppress
 * or limit the provider handler.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;

using C1.Win.C1List;
using C1.Win.C1Input;
using C1.Win.C1Command;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.cmcf;
using org.fentetix.cmcf.exceptions;
using org.fentetix.cmcf.gis;
using org.fentetix.client.messaging;
using org.fentetix.cmcf.cmm;
using gov.compass.broker.client;
using org.fentetix.client.ws;
using org.fentetix.cmcf.cmm.netprov;
using org.fentetix.cmcf.gis.gps;
using C1.Win.C1Input.Design;
using org.fentetix.client.directory;
using System.IO;
using Kjs.AppLife.Update.Controller;

namespace org.fentetix.client 
{
	public partial class frmConfigSettings: frmWorkPane
	{

		#region Terminal ID

		/// <summary>
		/// Enables grpMiles, grpVcin and grpUniqueId only when three things hold: the user has one
		/// of three admin roles, holds a non-blank security token, and has selected in c1cboProfile
		/// the profile the session logged in with. Otherwise DisableTerminalId receives a reason
		/// text. When enabled with an empty Terminal ID label, RequestTerminalId runs before the
		/// groups are enabled. Any exception is logged.
		/// </summary>
		private void HandleTerminalIdEditPermissions()
		{
			try
			{
				bool isAdmin = false;
				bool isLoggedIn = false;
				bool isSameProfile = false;

				// Role names are trimmed before comparison, so padded values still match. A null
				// list leaves isAdmin false.
				ArrayList alUserRoles = (ArrayList) Session.GetInstance()["org.fentetix.client.query.userRoles"];
				if (alUserRoles != null)
				{
					foreach(string userRole in alUserRoles)
					{
						if (userRole.Trim() == "System Administrator" ||
							userRole.Trim() == "Agency Administrator" ||
							userRole.Trim() == "Agency Supervisor" )
						{
							isAdmin = true;
							break;
						}
					}
				}
				
				// A null or whitespace-only token counts as not logged in.
				isLoggedIn = (CMCFManager.GetInstance().CMM.SecurityToken != null &&  CMCFManager.GetInstance().CMM.SecurityToken.Trim().Length > 0);

				{
					string currentConnectionProfile = null;

					if (Session.GetInstance()["org.fentetix.client.connectionProfile"] != null)
					{
						currentConnectionProfile = Session.GetInstance()["org.fentetix.client.connectionProfile"].ToString();
					}

					// An empty session profile stands for the default profile, so it matches only
					// when the DEFAULT entry is selected. A missing session key leaves the value
					// null, which takes the else branch.
					if (currentConnectionProfile == string.Empty)
					{
						if (c1cboProfile.SelectedValue.ToString() == DEFAULT)
						{
							isSameProfile = true;
						}
					}
					else
					{
						if (c1cboProfile.SelectedValue.ToString() == currentConnectionProfile)
						{
							isSameProfile = true;
						}
					}
				
					if (isAdmin && isLoggedIn && isSameProfile)
					{
						if (lblTerminalId.Text == string.Empty)
						{
							RequestTerminalId();
						}

						grpMiles.Enabled = true;
						grpVcin.Enabled = true;
						grpUniqueId.Enabled = true;
					}
					else
					{
						string reason = string.Empty;
						// When the user is logged out, only that reason is reported. The role and
						// profile reasons apply only to logged-in users, and both can appear
						// together.
						if (! isLoggedIn)
						{
							reason += "You are not logged in.\r\n"; 
						}
						else
						{
							if (! isAdmin)
							{
								reason += "You are not an Administrator.\r\n"; 
							}

							if (! isSameProfile)
							{
								reason += "You can Register/Modify Terminal ID information only for the Connection Profile you are currently logged in with."; 
							}
						}

						DisableTerminalId(reason);
					}
				}
			}
			catch (Exception e)
			{
				myLog.Error("HandleTerminalIdEditPermissions failed.", e);
			}		
		}

		#endregion

		private void cboColorSchemes_SelectedValueChanged(object sender, System.EventArgs e)
		{
			cmdSave.Enabled = true;
			cmdApply.Enabled = true;
			// Unlike the other change handlers, this one also writes the chosen scheme name into
			// ClientConfig immediately, before Save or Apply.
			ClientConfig.ColorScheme = cboColorSchemes.Text;
			
		}

		private void cboButtonLabels_SelectedValueChanged(object sender, System.EventArgs e)
		{
			cmdSave.Enabled = true;
			cmdApply.Enabled = true;
		}

		/// <summary>
		/// Shared handler for option check boxes. It only enables Save and Apply.
		/// </summary>
		private void chkOptionChanged_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdSave.Enabled = true;
			cmdApply.Enabled = true;			
		}

		/// <summary>
		/// Builds the theme list from the top level of ColorManager.ColorDirectory. Entry 0 is
		/// DEFAULT, and each *.xml file follows with its name minus the four-character extension,
		/// so Night.xml becomes Night. A missing directory or any other failure is logged.
		/// </summary>
		private void PopulateLocalThemesCombo()
		{
			try
			{
				string[] files = System.IO.Directory.GetFiles(ColorManager.ColorDirectory,"*.xml", System.IO.SearchOption.TopDirectoryOnly);
				ListItem[] listItems = new ListItem[files.Length + 1];
				listItems[0] = new ListItem(DEFAULT, DEFAULT);

				for (int i=0; i< files.Length; i++)
				{
					System.IO.FileInfo fileInfo = new System.IO.FileInfo(files[i]);
					string filename = fileInfo.Name.Substring(0, fileInfo.Name.Length - 4);
					listItems[i + 1] = new ListItem(filename, filename);
				}

				Utils.SetC1CboLook(this.c1cboThemeName);
				Utils.PopulateC1Cbo(this.c1cboThemeName, listItems);
				SelectCurrentColorTheme();

			}
			catch (Exception err)
			{
				myLog.Error("PopulateThemesCombo failed.", err);
			}

		}

		/// <summary>
		/// An empty ActiveColorScheme selects DEFAULT. If assigning a scheme name leaves
		/// SelectedValue null, the second check falls back to DEFAULT as well.
		/// </summary>
		private void SelectCurrentColorTheme()
		{
			try
			{
				if (ColorManager.ActiveColorScheme == string.Empty)
				{
					this.c1cboThemeName.SelectedValue = DEFAULT;
				}
				else
				{
					this.c1cboThemeName.SelectedValue = ColorManager.ActiveColorScheme;
				}

				if (this.c1cboThemeName.SelectedValue == null)
				{
					this.c1cboThemeName.SelectedValue = DEFAULT;
				}
			}
			catch (Exception err)
			{
				myLog.Error("SelectCurrentColorTheme failed.", err);
			}
		}

		private void c1cboThemeName_SelectedValueChanged(object sender, System.EventArgs e)
		{
			string selectedTheme = string.Empty;

			// A null selection applies nothing.
			if (this.c1cboThemeName.SelectedValue == null)
			{
				return;
			}

			selectedTheme = this.c1cboThemeName.SelectedValue.ToString();
			// DEFAULT is passed to ColorManager as an empty string, the same form that
			// SelectCurrentColorTheme reads back from ActiveColorScheme.
			if (selectedTheme == DEFAULT)
			{
				selectedTheme = string.Empty;
			}

			ColorManager.GetInstance().ChangeUserColorScheme(selectedTheme);
		}

		private void cmdApply_EnabledChanged(object sender, System.EventArgs e)
		{

		}


		public override void AnchorPanels()
		{
			this.AnchorC1DockTabs();
		}

		private void AnchorC1DockTabs()
		{ 
			Utils.AnchorC1DockingTab(c1DockTabConnProfile);
		}		

		private void c1cboProvider_Change(object sender, System.EventArgs e)
		{
			// Ignores changes raised while the provider list is being filled.
			if (myProvidersLoading)
			{
				return;
			}

			try
			{
				if ((this.c1cboProvider.DataSource != null) && (this.c1cboProvider.SelectedIndex >= 0))
				{
					// The selected index is used to look up the ListItem in the bound array, so
					// DataSource must be the ListItem[] the combo was populated with.
					NetworkProviderConfig provider = FindNetworkProvider(((ListItem[])this.c1cboProvider.DataSource)[this.c1cboProvider.SelectedIndex]);
					if (provider == null)
					{
						return;
					}

					// Update server IP hints
					if (provider.UpdateServerHint != null && provider.UpdateServerHint != "")
						this.txtServerIp.Text = provider.UpdateServerHint;
					// Blank hints keep the current text. The update server hint above is applied
					// even during loading. This web services hint is skipped while myIsLoading is
					// set, so the loaded value stays in place.
					if (provider.FenteTixServerHint != null && provider.FenteTixServerHint != "" && !myIsLoading)
						this.txtWebSvcsServerIp.Text = provider.FenteTixServerHint;
				}
			}
			catch (Exception error)
			{
				myLog.Error("Error setting default servers", error);		
			}
		}

		private void graphicalButton34_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The purge runs only on Yes. Any exception from it is logged.
				System.Windows.Forms.DialogResult result = MessageBox.Show("Are you sure you want to purge your map tile cache?  This may take a few minutes.", "Clear cache", MessageBoxButtons.YesNo);
				
				if(result == System.Windows.Forms.DialogResult.Yes)
				{
					MapWindow.PurgeTileCache();
				}
			}
			catch(Exception error)
			{
				myLog.Error("Purge failed:", error);
			}
				
		}

		#region GPS Device
		private delegate void DoChangeDelegate(string id);
		private delegate void DoConnectDelegate(bool connected);
		private delegate void DoEnabledDelegate();

		private void c1CboGPSDevices_SelChange(object sender, CancelEventArgs e)
		{
			C1Combo combo = (C1Combo)sender;
			// WillChangeToValue is the value about to be selected, so doChange runs before the
			// combo commits the selection. A null target does nothing.
			if(combo.WillChangeToValue != null)
			{
				string id = combo.WillChangeToValue.ToString();
				doChange(id);
			}
		}

		private delegate void UpdateStatusDelegate(string text, bool error);

		/// <summary>
		/// Each location update turns the status text black and shows the value from getAccuracy as
		/// a satellite count. It also brings one indicator image forward: red for 0, yellow for 1
		/// to 3, green above 3. For example, 5 brings green forward, and a negative value changes
		/// no image.
		/// </summary>
		private void MapWindow_Location(object sender, LocationUpdateEventArgs e)
		{
			int numSatelites = e.Location.getAccuracy();

			statusLabel.ForeColor = System.Drawing.Color.Black;
			satLabel.Visible = true;
			satLabel.Text = "Tracking " + numSatelites + " satelites";

			if (numSatelites == 0)
				picSemaRed.BringToFront();
			else if (numSatelites > 0 && numSatelites <= 3)
				picSemaYellow.BringToFront();
			else if (numSatelites > 3)
				picSemaGreen.BringToFront();

			// Any update marks the GPS as connected. For one named agency, AVL listening also
			// starts here, whatever the state of avlCheckBox.
			this.isGPSConnected = true;

			if (CMCFManager.GetInstance().AVLUserAgency != null && CMCFManager.GetInstance().AVLUserAgency.Equals("Maryland State Highway Administration"))
			{
				CMCFManager.GetInstance().startAVLListening();
			}
		}

		private void avlCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (avlCheckBox.Checked)
			{
				avlCheckBox.Text = "AVL ON";
				CMCFManager.GetInstance().startAVLListening();
			}
			else
			{
				avlCheckBox.Text = "AVL OFF";
				CMCFManager.GetInstance().stopAVLListening();
			}
			
		}

		private void radioManualGPS_CheckedChanged(object sender, System.EventArgs e)
		{
			// The device group is editable only in manual GPS mode.
			if (radioManualGPS.Checked)
				deviceGroupBox.Enabled = true;
			else
				deviceGroupBox.Enabled = false;
		}

		private void testGPSButton_Click(object sender, System.EventArgs e)
		{
			// Stopping first means the test restarts GPS even if it is already running.
			stopGPS();
			activateGPS();
		}

		#endregion

		#region PROGRESS

		private delegate void UpdateProgressDelegate(int progress);

		#endregion
	}
}
