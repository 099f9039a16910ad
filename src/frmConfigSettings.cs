/*
 * Holds the control fields, constructor, color-theme event handlers and disposal for a settings
 * work pane built on frmWorkPane. The public constructor raises myIsLoading, runs
 * InitializeComponent, creates the GPS check thread and five UI delegates, subscribes to Config
 * and ColorManager events, captures the current connection profile name and then lowers the flag.
 * A color-scheme change, whether announced by ColorManager or by a gui/colorScheme setting change,
 * ends in MatchColorTheme, which selects the active scheme or the DEFAULT entry in c1cboThemeName.
 * A finished theme download instead repopulates the local themes combo. Dispose releases the
 * designer's components container before the base cleanup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Web.Services.Protocols;
using Microsoft.Win32;
using C1.Win.C1List;
using C1.Win.C1Command;
using org.fentetix.cmcf;
using org.fentetix.cmcf.gis;
using org.fentetix.client.gui;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.ws.registerTerminal;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.cmm.netprov;
using GlassButton;
using org.fentetix.client.admin;
using gov.compass.broker.client.fentetix;
using System.Management;


namespace org.fentetix.client
{
	public partial class frmConfigSettings : frmWorkPane
	{
		private const string NEW = "<NEW>";
		/// <summary>
		/// Fallback that MatchColorTheme assigns to c1cboThemeName when
		/// ColorManager.ActiveColorScheme is the empty string, so the combo is set to this marker
		/// text rather than to an empty value.
		/// </summary>
		private const string DEFAULT = "<DEFAULT>";
		private const string NORMAL = "<NORMAL>";

		/// <summary>
		/// The name of the current connection profile xml element
		/// </summary>
		private string myCurrentConnectonProfileName;
		
		/// <summary>
		/// List of network provider configurations
		/// </summary>
		private List<NetworkProviderConfig> connProvList;

		#region UI Controls
		/// <summary>
		/// Each field in this region is assigned by InitializeComponent, so none may be used before
		/// the constructor has called it; the constructor adds its event subscriptions only after
		/// that call.
		/// </summary>
		private C1.Win.C1Command.C1DockingTab c1DockTabConfig;
		private C1.Win.C1Command.C1DockingTabPage c1DtpGeneral;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label4;
		private GraphicalButton cmdSave;
		private GraphicalButton cmdApply;
		private GraphicalButton cmdCancel;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.CheckBox mychkOnIncidentMsg;
		private System.Windows.Forms.CheckBox mychkOnChatRoomMsg;
		private System.Windows.Forms.CheckBox mychkOnInstantMsg;
		private System.Windows.Forms.CheckBox mychkMsgHighlightButton;
		private System.Windows.Forms.CheckBox mychkMsgPlaySound;
		private System.Windows.Forms.CheckBox mychkMsgFlash;
		private System.Windows.Forms.CheckBox mychkDockOutGoingMsg;
		private System.Windows.Forms.CheckBox mychkDockIncomingMsg;
		/// <summary>
		/// MatchColorTheme writes to c1cboThemeName, not to this combo, when the active color
		/// scheme changes.
		/// </summary>
		private C1.Win.C1List.C1Combo cboColorSchemes;
		private System.Windows.Forms.CheckBox mychkDockChatRooms;
		private C1.Win.C1Command.C1DockingTabPage c1DtpConnectionProfile;
		private C1.Win.C1Command.C1DockingTab c1DockTabConnProfile;
		private C1.Win.C1Command.C1DockingTabPage c1DtpNetwork;
		private C1.Win.C1Command.C1DockingTabPage c1DtpTerminalID;
		private System.Windows.Forms.Label lblNetworkConfigMsg;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label lblProfileName;
		private System.Windows.Forms.TextBox txtProfileName;
		private GraphicalButton cmdDeleteProfile;
		private C1.Win.C1List.C1Combo c1cboProfile;
		private System.Windows.Forms.Label lblProfile;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtServerIp;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtWebSvcsServerIp;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private C1.Win.C1List.C1Combo c1cboProvider;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox grpUniqueId;
		private System.Windows.Forms.Label lblTerminalId;
		private GraphicalButton cmdRequestTermId;
		private System.Windows.Forms.Label lblTerminalIdMsg;
		private System.Windows.Forms.Label lblTermIdErrMsg;
		private System.Windows.Forms.GroupBox grpMiles;
		private GraphicalButton cmdRegisterMiles;
		private C1.Win.C1List.C1Combo c1cboMilesOri;
		private System.Windows.Forms.Label lblMilesOri;
		private System.Windows.Forms.TextBox txtMilesPid;
		private System.Windows.Forms.Label lblMilesPid;
		private System.Windows.Forms.GroupBox grpVcin;
		private GraphicalButton cmdRegisterVcin;
		private C1.Win.C1List.C1Combo c1cboVcinOri;
		private System.Windows.Forms.Label lblVcinOri;
		private System.Windows.Forms.TextBox txtVcinPid;
		private System.Windows.Forms.Label lblVcinPid;
		private C1.Win.C1Command.C1DockingTabPage c1DtpAppearance;
		private Appearance ctrAppearance;
		private System.Windows.Forms.Label label24;
		/// <summary>
		/// Its SelectedValue is set by MatchColorTheme from two routes: ColorManager's
		/// ColorSchemeChanged event and Config's gui/colorScheme setting change. A single scheme
		/// switch that raises both sets the same value twice.
		/// </summary>
		private C1.Win.C1List.C1Combo c1cboThemeName;
		private System.Windows.Forms.GroupBox groupBox10;
		private C1.Win.C1List.C1Combo c1cboMode;
		private System.Windows.Forms.Label label25;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage1;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.CheckBox checkBox5;
		private System.Windows.Forms.CheckBox checkBox6;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.CheckBox checkBox7;
		private System.Windows.Forms.CheckBox checkBox8;
		private System.Windows.Forms.CheckBox checkBox9;
		private System.Windows.Forms.GroupBox groupBox14;
		private System.Windows.Forms.Label label29;
		private C1.Win.C1List.C1Combo c1Combo1;
		private C1.Win.C1List.C1Combo c1Combo2;
		private C1.Win.C1List.C1Combo c1Combo3;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage2;
		private C1.Win.C1Command.C1DockingTab c1DockingTab2;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage3;
		private System.Windows.Forms.GroupBox groupBox15;
		private C1.Win.C1List.C1Combo c1Combo4;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.GroupBox groupBox16;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox textBox1;
		private GraphicalButton graphicalButton1;
		private C1.Win.C1List.C1Combo c1Combo5;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.GroupBox groupBox17;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.GroupBox groupBox18;
		private C1.Win.C1List.C1Combo c1Combo6;
		private System.Windows.Forms.Label label38;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage4;
		private System.Windows.Forms.GroupBox groupBox19;
		private System.Windows.Forms.Label label39;
		private GraphicalButton graphicalButton2;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.GroupBox groupBox20;
		private GraphicalButton graphicalButton3;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Label label42;
		private C1.Win.C1List.C1Combo c1Combo7;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.GroupBox groupBox21;
		private GraphicalButton graphicalButton4;
		private C1.Win.C1List.C1Combo c1Combo8;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.Label label45;
		private C1.Win.C1Command.C1DockingTab c1DockingTab3;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage5;
		private C1.Win.C1Sizer.C1Sizer c1Sizer2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label47;
		private GraphicalButton graphicalButton5;
		private C1.Win.C1List.C1List c1List1;
		private C1.Win.C1List.C1List c1List2;
		private C1.Win.C1List.C1Combo c1Combo9;
		private C1.Win.C1List.C1Combo c1Combo10;
		private C1.Win.C1List.C1Combo c1Combo11;
		private C1.Win.C1List.C1Combo c1Combo12;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.CheckBox checkBox10;
		private System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.TextBox textBox7;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.TextBox textBox8;
		private System.Windows.Forms.Label label55;
		private GraphicalButton graphicalButton6;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Label label58;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage6;
		private GraphicalButton graphicalButton7;
		private GraphicalButton graphicalButton8;
		private GraphicalButton graphicalButton9;
		private System.Windows.Forms.Panel panel4;
		private org.fentetix.client.directory.UserListingControl userListingControl1;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage7;
		private System.Windows.Forms.Panel panel5;
		private GraphicalButton graphicalButton10;
		private GraphicalButton graphicalButton11;
		private System.Windows.Forms.GroupBox groupBox22;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.Label label62;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.Label label67;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.GroupBox groupBox23;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.Label label71;
		private System.Windows.Forms.Label label72;
		private System.Windows.Forms.Label label73;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.Label label76;
		private System.Windows.Forms.Label label77;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.Label label79;
		private System.Windows.Forms.Label label80;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage8;
		private Appearance appearance1;
		private C1.Win.C1Command.C1DockingTabPage c1DtpMapping;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage9;
		private System.Windows.Forms.GroupBox groupBox24;
		private System.Windows.Forms.CheckBox checkBox11;
		private System.Windows.Forms.CheckBox checkBox12;
		private System.Windows.Forms.CheckBox checkBox13;
		private System.Windows.Forms.GroupBox groupBox25;
		private System.Windows.Forms.CheckBox checkBox14;
		private System.Windows.Forms.CheckBox checkBox15;
		private System.Windows.Forms.CheckBox checkBox16;
		private System.Windows.Forms.GroupBox groupBox26;
		private System.Windows.Forms.CheckBox checkBox17;
		private System.Windows.Forms.CheckBox checkBox18;
		private System.Windows.Forms.CheckBox checkBox19;
		private System.Windows.Forms.GroupBox groupBox27;
		private System.Windows.Forms.Label label81;
		private C1.Win.C1List.C1Combo c1Combo13;
		private C1.Win.C1List.C1Combo c1Combo14;
		private C1.Win.C1List.C1Combo c1Combo15;
		private System.Windows.Forms.Label label82;
		private System.Windows.Forms.Label label83;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage10;
		private C1.Win.C1Command.C1DockingTab c1DockingTab4;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage11;
		private System.Windows.Forms.GroupBox groupBox28;
		private C1.Win.C1List.C1Combo c1Combo16;
		private System.Windows.Forms.Label label84;
		private System.Windows.Forms.Label label85;
		private System.Windows.Forms.GroupBox groupBox29;
		private System.Windows.Forms.Label label86;
		private System.Windows.Forms.TextBox textBox9;
		private GraphicalButton graphicalButton12;
		private C1.Win.C1List.C1Combo c1Combo17;
		private System.Windows.Forms.Label label87;
		private System.Windows.Forms.GroupBox groupBox30;
		private System.Windows.Forms.TextBox textBox10;
		private System.Windows.Forms.Label label88;
		private System.Windows.Forms.TextBox textBox11;
		private System.Windows.Forms.Label label89;
		private System.Windows.Forms.GroupBox groupBox31;
		private C1.Win.C1List.C1Combo c1Combo18;
		private System.Windows.Forms.Label label90;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage12;
		private System.Windows.Forms.GroupBox groupBox32;
		private System.Windows.Forms.Label label91;
		private GraphicalButton graphicalButton13;
		private System.Windows.Forms.Label label92;
		private System.Windows.Forms.Label label93;
		private System.Windows.Forms.GroupBox groupBox33;
		private GraphicalButton graphicalButton14;
		private System.Windows.Forms.TextBox textBox12;
		private System.Windows.Forms.Label label94;
		private C1.Win.C1List.C1Combo c1Combo19;
		private System.Windows.Forms.Label label95;
		private System.Windows.Forms.GroupBox groupBox34;
		private GraphicalButton graphicalButton15;
		private C1.Win.C1List.C1Combo c1Combo20;
		private System.Windows.Forms.Label label96;
		private System.Windows.Forms.TextBox textBox13;
		private System.Windows.Forms.Label label97;
		private C1.Win.C1Command.C1DockingTab c1DockingTab5;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage13;
		private C1.Win.C1Sizer.C1Sizer c1Sizer3;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label label98;
		private System.Windows.Forms.Label label99;
		private GraphicalButton graphicalButton16;
		private C1.Win.C1List.C1List c1List3;
		private C1.Win.C1List.C1List c1List4;
		private C1.Win.C1List.C1Combo c1Combo21;
		private C1.Win.C1List.C1Combo c1Combo22;
		private C1.Win.C1List.C1Combo c1Combo23;
		private C1.Win.C1List.C1Combo c1Combo24;
		private System.Windows.Forms.Label label100;
		private System.Windows.Forms.Label label101;
		private System.Windows.Forms.Label label102;
		private System.Windows.Forms.Label label103;
		private System.Windows.Forms.Label label104;
		private System.Windows.Forms.CheckBox checkBox20;
		private System.Windows.Forms.TextBox textBox14;
		private System.Windows.Forms.TextBox textBox15;
		private System.Windows.Forms.Label label105;
		private System.Windows.Forms.Label label106;
		private System.Windows.Forms.TextBox textBox16;
		private System.Windows.Forms.Label label107;
		private GraphicalButton graphicalButton17;
		private System.Windows.Forms.Label label108;
		private System.Windows.Forms.Label label109;
		private System.Windows.Forms.Label label110;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage14;
		private GraphicalButton graphicalButton18;
		private GraphicalButton graphicalButton19;
		private GraphicalButton graphicalButton20;
		private System.Windows.Forms.Panel panel9;
		private org.fentetix.client.directory.UserListingControl userListingControl2;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage15;
		private System.Windows.Forms.Panel panel10;
		private GraphicalButton graphicalButton21;
		private GraphicalButton graphicalButton22;
		private System.Windows.Forms.GroupBox groupBox35;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Label label111;
		private System.Windows.Forms.Label label112;
		private System.Windows.Forms.Label label113;
		private System.Windows.Forms.Label label114;
		private System.Windows.Forms.Label label115;
		private System.Windows.Forms.Label label116;
		private System.Windows.Forms.Label label117;
		private System.Windows.Forms.Label label118;
		private System.Windows.Forms.Label label119;
		private System.Windows.Forms.Label label120;
		private System.Windows.Forms.GroupBox groupBox36;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Label label121;
		private System.Windows.Forms.Label label122;
		private System.Windows.Forms.Label label123;
		private System.Windows.Forms.Label label124;
		private System.Windows.Forms.Label label125;
		private System.Windows.Forms.Label label126;
		private System.Windows.Forms.Label label127;
		private System.Windows.Forms.Label label128;
		private System.Windows.Forms.Label label129;
		private System.Windows.Forms.Label label130;
		private System.Windows.Forms.Label label131;
		private System.Windows.Forms.Label label132;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage16;
		private Appearance appearance2;
		private C1.Win.C1Command.C1DockingTab c1DockingTab1;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage18;
		private System.Windows.Forms.GroupBox groupBox37;
		private C1.Win.C1List.C1Combo c1Combo25;
		private System.Windows.Forms.Label label133;
		private System.Windows.Forms.Label label134;
		private System.Windows.Forms.GroupBox groupBox38;
		private System.Windows.Forms.Label label135;
		private System.Windows.Forms.TextBox textBox17;
		private GraphicalButton graphicalButton23;
		private C1.Win.C1List.C1Combo c1Combo26;
		private System.Windows.Forms.Label label136;
		private System.Windows.Forms.GroupBox groupBox39;
		private System.Windows.Forms.TextBox textBox18;
		private System.Windows.Forms.Label label137;
		private System.Windows.Forms.TextBox textBox19;
		private System.Windows.Forms.Label label138;
		private System.Windows.Forms.GroupBox groupBox40;
		private C1.Win.C1List.C1Combo c1Combo27;
		private System.Windows.Forms.Label label139;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage19;
		private System.Windows.Forms.GroupBox groupBox41;
		private System.Windows.Forms.Label label140;
		private GraphicalButton graphicalButton24;
		private System.Windows.Forms.Label label141;
		private System.Windows.Forms.Label label142;
		private System.Windows.Forms.GroupBox groupBox42;
		private GraphicalButton graphicalButton25;
		private System.Windows.Forms.TextBox textBox20;
		private System.Windows.Forms.Label label143;
		private C1.Win.C1List.C1Combo c1Combo28;
		private System.Windows.Forms.Label label144;
		private System.Windows.Forms.GroupBox groupBox43;
		private GraphicalButton graphicalButton26;
		private C1.Win.C1List.C1Combo c1Combo29;
		private System.Windows.Forms.Label label145;
		private System.Windows.Forms.TextBox textBox21;
		private System.Windows.Forms.Label label146;
		private C1.Win.C1Command.C1DockingTab c1DockingTab6;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage20;
		private C1.Win.C1Sizer.C1Sizer c1Sizer4;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.Label label147;
		private System.Windows.Forms.Label label148;
		private GraphicalButton graphicalButton27;
		private C1.Win.C1List.C1List c1List5;
		private C1.Win.C1List.C1List c1List6;
		private C1.Win.C1List.C1Combo c1Combo30;
		private C1.Win.C1List.C1Combo c1Combo31;
		private C1.Win.C1List.C1Combo c1Combo32;
		private C1.Win.C1List.C1Combo c1Combo33;
		private System.Windows.Forms.Label label149;
		private System.Windows.Forms.Label label150;
		private System.Windows.Forms.Label label151;
		private System.Windows.Forms.Label label152;
		private System.Windows.Forms.Label label153;
		private System.Windows.Forms.CheckBox checkBox21;
		private System.Windows.Forms.TextBox textBox22;
		private System.Windows.Forms.TextBox textBox23;
		private System.Windows.Forms.Label label154;
		private System.Windows.Forms.Label label155;
		private System.Windows.Forms.TextBox textBox24;
		private System.Windows.Forms.Label label156;
		private GraphicalButton graphicalButton28;
		private System.Windows.Forms.Label label157;
		private System.Windows.Forms.Label label158;
		private System.Windows.Forms.Label label159;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage21;
		private GraphicalButton graphicalButton29;
		private GraphicalButton graphicalButton30;
		private GraphicalButton graphicalButton31;
		private System.Windows.Forms.Panel panel14;
		private org.fentetix.client.directory.UserListingControl userListingControl3;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage22;
		private System.Windows.Forms.Panel panel15;
		private GraphicalButton graphicalButton32;
		private GraphicalButton graphicalButton33;
		private System.Windows.Forms.GroupBox groupBox44;
		private System.Windows.Forms.Panel panel16;
		private System.Windows.Forms.Label label160;
		private System.Windows.Forms.Label label161;
		private System.Windows.Forms.Label label162;
		private System.Windows.Forms.Label label163;
		private System.Windows.Forms.Label label164;
		private System.Windows.Forms.Label label165;
		private System.Windows.Forms.Label label166;
		private System.Windows.Forms.Label label167;
		private System.Windows.Forms.Label label168;
		private System.Windows.Forms.Label label169;
		private System.Windows.Forms.GroupBox groupBox45;
		private System.Windows.Forms.Panel panel17;
		private System.Windows.Forms.Label label170;
		private System.Windows.Forms.Label label171;
		private System.Windows.Forms.Label label172;
		private System.Windows.Forms.Label label173;
		private System.Windows.Forms.Label label174;
		private System.Windows.Forms.Label label175;
		private System.Windows.Forms.Label label176;
		private System.Windows.Forms.Label label177;
		private System.Windows.Forms.Label label178;
		private System.Windows.Forms.Label label179;
		private System.Windows.Forms.Label label180;
		private System.Windows.Forms.Label label181;
        private C1.Win.C1Command.C1DockingTab C1DockTabGPS;
		private C1.Win.C1Command.C1DockingTabPage c1DtpGPS;
		private System.Windows.Forms.GroupBox gbGPSDevice;
		private C1.Win.C1List.C1Combo c1CboGPSDevices;
		private Label label183;
		private Label label182;
		private C1.Win.C1List.C1Combo c1CboGPSDeviceConfigs;
        /// <summary>
        /// Container for the designer's non-visual components; Dispose disposes it when disposing
        /// is true, and disposing a container disposes the components registered in it.
        /// </summary>
        private IContainer components;
		#endregion
		private NumericUpDown GPSNumeric;
		private GroupBox statusBox;
		private Label statusLabel;
		private ProgressBar progressBar1;
		/// <summary>
		/// Guard flag: true while the form is constructed and while its Load populates the controls.
		/// </summary>
		private bool myIsLoading;
        /// <summary>
        /// Both GPS flags start false on every new form, and the constructor does not change them,
        /// so a freshly built pane is in the not-connected, not-searching state.
        /// </summary>
        private bool isGPSConnected = false;
        private bool isGPSSearching = false;
        /// <summary>
        /// Created in the constructor around checkGPSConnection but not started there. A Thread
        /// object can be started only once; calling Start again on a finished thread throws
        /// ThreadStateException, so a repeated check needs a new Thread assigned to this field.
        /// </summary>
        private Thread gpsConnectionThread;
		/// <summary>
		/// Bound once in the constructor to setProgress, so all callers share one delegate instance
		/// targeting this form.
		/// </summary>
		private UpdateProgressDelegate UpdateProgress;

		private C1.Win.C1List.C1Combo c1BaudCombo;
		private Label DeviceLabel;
		private PictureBox picSemaYellow;
		private PictureBox picSemaGreen;
		private TextBox userTextBox;
		private GroupBox AVLGroupBox;
		private CheckBox avlCheckBox;
		/// <summary>
		/// Like UpdateProgress, these are bound in the public constructor: UpdateStatus to
		/// updateStatus, DoEnabled to enableButton, DoConnect to connectHappened and DoChange to
		/// setVisibleGPSDeviceConfigs. Each is null until its assignment runs, and the private
		/// parameterless constructor assigns none of them.
		/// </summary>
		private UpdateStatusDelegate UpdateStatus;
		private DoEnabledDelegate DoEnabled;
		private DoConnectDelegate DoConnect;
		private DoChangeDelegate DoChange;
		private RadioButton radioManualGPS;
		private RadioButton radioAutoGPS;
		private RadioButton radioNoGPS;
		private GroupBox deviceGroupBox;
		/// <summary>
		/// An enum-typed field, so it holds the enum's zero value until something assigns it; the
		/// constructor does not.
		/// </summary>
		private GPSConfigValueTypes.GPSValueTypes GPSConfigValueType;
		private GraphicalButton testGPSButton;
		private PictureBox picSemaRed;
		private Label satLabel;
		/// <summary>
		/// Null until assigned; the constructor creates no device.
		/// </summary>
		private GPSDevice myGPSDevice;
		private PictureBox picSemaBlack;
		/// <summary>
		/// Left at its default of false by the constructor, unlike myIsLoading, which is raised and
		/// lowered there.
		/// </summary>
		private bool myProvidersLoading;

		/// <summary>
		/// Static logger named after the declaring type, found by reflection in the static
		/// initializer, where GetCurrentMethod belongs to frmConfigSettings. One logger is shared
		/// by every instance; Config_OnSettingChange uses it to record handler failures.
		/// </summary>
		private static readonly log4net.ILog myLog =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


		#region Legacy Constructor

		/// <summary>
		/// Private, so code outside the class must use the four-argument constructor. It runs only
		/// InitializeComponent, so an instance made through it gets frmWorkPane's parameterless
		/// construction, no event subscriptions, no GPS thread or delegates and a null profile
		/// name.
		/// </summary>
		private frmConfigSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion
		#region Public Methods

		/// <summary>
		/// Create an instances of class which is a subclass of WorkPane
		/// </summary>
		/// <param name="doZOrder"></param>
		/// <param name="showInTaskBar"></param>
		/// <param name="isDocked">Should this pane be automatically docked</param>
		/// <param name="isModalDialog">Should this pane be a modal dialog box</param>
		public frmConfigSettings(bool doZOrder, 
			bool showInTaskBar,
			bool isDocked,
			bool isModalDialog)
			:base(doZOrder, showInTaskBar, isDocked, isModalDialog, false)
		{
            // Raised before InitializeComponent so that any handler reading the guard while
            // designer code assigns control values sees true; it is lowered as the constructor's
            // last step, after the subscriptions and the profile-name read.
            myIsLoading = true;
			InitializeComponent();
            // As created here IsBackground is false, so once started this is a foreground thread,
            // and the process cannot exit until checkGPSConnection returns.
            gpsConnectionThread = new Thread(checkGPSConnection);
            // The five delegates are built after InitializeComponent, so every control field is
            // already assigned by the time any of them can be invoked.
            UpdateProgress = new UpdateProgressDelegate(this.setProgress);
            UpdateStatus = new UpdateStatusDelegate(this.updateStatus);
            DoEnabled = new DoEnabledDelegate(this.enableButton);
            DoChange = new DoChangeDelegate(this.setVisibleGPSDeviceConfigs);
            DoConnect = new DoConnectDelegate(connectHappened);
            
			// The window subscribes to static and singleton events, which hold a reference to this
			// form for as long as the subscription exists. Nothing in this form unsubscribes, so
			// these handlers can still fire after the window closes and the form cannot be
			// collected while the publishers live.
			Config.SettingChanged +=
				new Config.SettingChangeEventHandler(Config_OnSettingChange);
			
			// A scheme change announced here re-selects the theme combo through MatchColorTheme,
			// the same path that a gui/colorScheme setting change takes in Config_OnSettingChange.
			ColorManager.GetInstance().ColorSchemeChanged +=
				new ColorManager.ColorSchemeChangedEventHandler(frmConfigSettings_ColorSchemeChanged);
			
			// When a theme download completes, this route rebuilds the local themes combo through
			// PopulateLocalThemesCombo; it does not call MatchColorTheme itself.
			ColorManager.GetInstance().ColorThemeDownloadCompleted +=
				new ColorManager.ColorThemeDownloadCompletedEventHandler(frmConfigSettings_ColorThemeDownloadCompleted);
            
            // Read once while myIsLoading is still true. The handlers here never refresh it, so it
            // holds the profile that was current when the pane was constructed.
            myCurrentConnectonProfileName = Config.GetCurrentConnectionProfileName();
            myIsLoading = false;
		}

		#endregion
		#region Event Handlers
		/// <summary>
		/// Ignores the event arguments and rebuilds the whole local themes list each time a
		/// download is reported.
		/// </summary>
		private void frmConfigSettings_ColorThemeDownloadCompleted(object sender, ColorThemeEventArgs e)
		{
			PopulateLocalThemesCombo();
		}

		/// <summary>
		/// Ignores sender and arguments; MatchColorTheme reads the newly active scheme back from
		/// ColorManager.ActiveColorScheme rather than from the event.
		/// </summary>
		private void frmConfigSettings_ColorSchemeChanged(object sender, EventArgs e)
		{
			MatchColorTheme();
		}

		/// <summary>
		/// Config raises this for every setting change. CheckEvent narrows it to section gui and
		/// key colorScheme, so any other setting returns without effect.
		/// </summary>
		private void Config_OnSettingChange(object sender, SettingChangeEventArgs e)
		{
			// The try/catch keeps an exception from CheckEvent or MatchColorTheme from escaping
			// into Config's event invocation. There it would stop the remaining multicast
			// subscribers from running and reach the code that changed the setting, so the failure
			// is logged instead.
			try
			{
				if (Config.CheckEvent(e, "gui", "colorScheme"))
				{
					MatchColorTheme();
				}
			}
			catch (Exception ex)
			{
				// Logs at error level with the exception attached and returns normally, so the
				// theme combo may keep its previous selection.
				myLog.Error("Failed to handle setting change event", ex);
			}
		}

		/// <summary>
		/// Selects the theme combo entry that matches the active scheme. Example: an active scheme
		/// named "Night" sets SelectedValue to "Night", while an empty scheme name sets it to
		/// DEFAULT.
		/// </summary>
		private void MatchColorTheme()
		{
			// Read from a static property at call time, so the result reflects ColorManager's
			// current state rather than whichever event triggered the call.
			String ret = ColorManager.ActiveColorScheme;
			// Only the empty string maps to DEFAULT. Null is not equal to String.Empty, so a null
			// scheme takes the first branch and is assigned to SelectedValue unchanged.
			if(ret != String.Empty)
			{
				c1cboThemeName.SelectedValue = ret;
			}
			else
			{
				// The combo receives the literal DEFAULT text, so a matching selection needs an
				// entry whose value is that exact string.
				c1cboThemeName.SelectedValue = DEFAULT;
			}
		}
		#endregion
		

		#region Design Code. DO NOT TOUCH
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// True when called through Dispose() and false from a finalizer, when other managed
			// objects may already have been finalized, so components is touched only in the true
			// case.
			if( disposing )
			{
				// Checked because the field stays at its default null unless InitializeComponent
				// assigns it.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs in both cases, after the local cleanup, so frmWorkPane and the underlying Form
			// release their own resources and child controls.
			base.Dispose( disposing );
		}
		#endregion

	}
}
