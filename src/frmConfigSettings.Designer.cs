#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1List;
using log4net;
using System.IO.Ports ;
using System.Threading ;
using org.fentetix.client.common;

#endregion

namespace org.fentetix.client
{
	public partial class frmConfigSettings : org.fentetix.client.gui.frmWorkPane 
	{
		private void InitializeSettingsPages()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigSettings));
            C1.Win.C1List.Style style49 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style50 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style51 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style52 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style53 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style54 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style55 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style56 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style57 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style58 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style59 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style60 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style61 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style62 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style63 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style64 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style65 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style66 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style67 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style68 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style69 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style70 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style71 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style72 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style73 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style74 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style75 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style76 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style77 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style78 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style79 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style80 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style81 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style82 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style83 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style84 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style85 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style86 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style87 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style88 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style89 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style90 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style91 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style92 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style93 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style94 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style95 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style96 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style97 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style98 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style99 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style100 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style101 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style102 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style103 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style104 = new C1.Win.C1List.Style();
            // 
            // lblNetworkConfigMsg
            //             
            this.lblNetworkConfigMsg.Location = new System.Drawing.Point(162, 17);
            this.lblNetworkConfigMsg.Name = "lblNetworkConfigMsg";
            this.lblNetworkConfigMsg.Size = new System.Drawing.Size(332, 31);
            this.lblNetworkConfigMsg.TabIndex = 33;
            this.lblNetworkConfigMsg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtProfileName
            // 
            this.txtProfileName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtProfileName.Location = new System.Drawing.Point(6, 109);
            this.txtProfileName.Name = "txtProfileName";
            this.txtProfileName.Size = new System.Drawing.Size(368, 29);
            this.txtProfileName.TabIndex = 25;
            this.txtProfileName.Visible = false;
            // 
            // cmdDeleteProfile
            // 
            this.cmdDeleteProfile.AlertColor = System.Drawing.Color.Red;
            this.cmdDeleteProfile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdDeleteProfile.AutoClearError = false;
            this.cmdDeleteProfile.BackColor = System.Drawing.SystemColors.Control;
            this.cmdDeleteProfile.ButtonDownSource = null;
            this.cmdDeleteProfile.ButtonHotSource = null;
            this.cmdDeleteProfile.ButtonUpSource = null;
            this.cmdDeleteProfile.Enabled = false;
            this.cmdDeleteProfile.FlashAlert = false;
            this.cmdDeleteProfile.FullImageButton = false;
            this.cmdDeleteProfile.HotTracking = true;
            this.cmdDeleteProfile.Location = new System.Drawing.Point(382, 87);
            this.cmdDeleteProfile.Name = "cmdDeleteProfile";
            this.cmdDeleteProfile.ShowFocusRect = false;
            this.cmdDeleteProfile.Size = new System.Drawing.Size(112, 56);
            this.cmdDeleteProfile.TabIndex = 23;
            this.cmdDeleteProfile.Text = "Delete";
            this.cmdDeleteProfile.Click += new System.EventHandler(this.cmdDeleteProfile_Click);
            // 
            // c1cboProfile
            // 
            this.c1cboProfile.AddItemSeparator = ';';
            this.c1cboProfile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.c1cboProfile.Caption = "";
            this.c1cboProfile.CaptionHeight = 17;
            this.c1cboProfile.CaptionStyle = style49;
            this.c1cboProfile.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1cboProfile.ColumnCaptionHeight = 17;
            this.c1cboProfile.ColumnFooterHeight = 17;
            this.c1cboProfile.ContentHeight = 24;
            this.c1cboProfile.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1cboProfile.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1cboProfile.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.c1cboProfile.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1cboProfile.EditorHeight = 24;
            this.c1cboProfile.EvenRowStyle = style50;
            this.c1cboProfile.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1cboProfile.FooterStyle = style51;
            this.c1cboProfile.GapHeight = 2;
            this.c1cboProfile.HeadingStyle = style52;
            this.c1cboProfile.HighLightRowStyle = style53;
            this.c1cboProfile.Images.Add(((System.Drawing.Image)(resources.GetObject("c1cboProfile.Images"))));
            this.c1cboProfile.ItemHeight = 15;
            this.c1cboProfile.Location = new System.Drawing.Point(6, 51);
            this.c1cboProfile.MatchEntryTimeout = ((long)(2000));
            this.c1cboProfile.MaxDropDownItems = ((short)(5));
            this.c1cboProfile.MaxLength = 32767;
            this.c1cboProfile.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1cboProfile.Name = "c1cboProfile";
            this.c1cboProfile.OddRowStyle = style54;
            this.c1cboProfile.PartialRightColumn = false;
            this.c1cboProfile.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1cboProfile.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1cboProfile.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1cboProfile.SelectedStyle = style55;
            this.c1cboProfile.Size = new System.Drawing.Size(488, 30);
            this.c1cboProfile.Style = style56;
            this.c1cboProfile.TabIndex = 22;
            this.c1cboProfile.SelectedValueChanged += new System.EventHandler(this.c1cboProfile_SelectedValueChanged);
            this.c1cboProfile.PropBag = resources.GetString("c1cboProfile.PropBag");
            // 
            // lblProfile
            // 
            this.lblProfile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblProfile.Location = new System.Drawing.Point(6, 24);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(112, 24);
            this.lblProfile.TabIndex = 21;
            this.lblProfile.Text = "Profile:";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.txtServerIp);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtWebSvcsServerIp);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(4, 362);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(504, 148);
            this.groupBox2.TabIndex = 31;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Servers";
            // 
            // txtServerIp
            // 
            this.txtServerIp.Location = new System.Drawing.Point(6, 52);
            this.txtServerIp.Name = "txtServerIp";
            this.txtServerIp.Size = new System.Drawing.Size(248, 29);
            this.txtServerIp.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(180, 24);
            this.label1.TabIndex = 26;
            this.label1.Text = "Connection Monitor:";
            // 
            // txtWebSvcsServerIp
            // 
            this.txtWebSvcsServerIp.Location = new System.Drawing.Point(6, 111);
            this.txtWebSvcsServerIp.Name = "txtWebSvcsServerIp";
            this.txtWebSvcsServerIp.Size = new System.Drawing.Size(248, 29);
            this.txtWebSvcsServerIp.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(6, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(145, 24);
            this.label2.TabIndex = 24;
            this.label2.Text = "FenteTix Server:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.c1cboProvider);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(4, 263);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(504, 91);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "VPN";
            // 
            // c1cboProvider
            // 
            this.c1cboProvider.AddItemSeparator = ';';
            this.c1cboProvider.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.c1cboProvider.Caption = "";
            this.c1cboProvider.CaptionHeight = 17;
            this.c1cboProvider.CaptionStyle = style57;
            this.c1cboProvider.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1cboProvider.ColumnCaptionHeight = 17;
            this.c1cboProvider.ColumnFooterHeight = 17;
            this.c1cboProvider.ContentHeight = 24;
            this.c1cboProvider.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1cboProvider.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1cboProvider.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.c1cboProvider.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1cboProvider.EditorHeight = 24;
            this.c1cboProvider.EvenRowStyle = style58;
            this.c1cboProvider.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1cboProvider.FooterStyle = style59;
            this.c1cboProvider.GapHeight = 2;
            this.c1cboProvider.HeadingStyle = style60;
            this.c1cboProvider.HighLightRowStyle = style61;
            this.c1cboProvider.Images.Add(((System.Drawing.Image)(resources.GetObject("c1cboProvider.Images"))));
            this.c1cboProvider.ItemHeight = 15;
            this.c1cboProvider.Location = new System.Drawing.Point(6, 51);
            this.c1cboProvider.MatchEntryTimeout = ((long)(2000));
            this.c1cboProvider.MaxDropDownItems = ((short)(5));
            this.c1cboProvider.MaxLength = 32767;
            this.c1cboProvider.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1cboProvider.Name = "c1cboProvider";
            this.c1cboProvider.OddRowStyle = style62;
            this.c1cboProvider.PartialRightColumn = false;
            this.c1cboProvider.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1cboProvider.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1cboProvider.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1cboProvider.SelectedStyle = style63;
            this.c1cboProvider.Size = new System.Drawing.Size(486, 30);
            this.c1cboProvider.Style = style64;
            this.c1cboProvider.TabIndex = 22;
            this.c1cboProvider.Change += new C1.Win.C1List.ChangeEventHandler(this.c1cboProvider_Change);
            this.c1cboProvider.PropBag = resources.GetString("c1cboProvider.PropBag");
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(6, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 24);
            this.label3.TabIndex = 21;
            this.label3.Text = "Connection:";
            // 
            // c1DtpTerminalID
            // 
            this.c1DtpTerminalID.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.c1DtpTerminalID.CaptionText = "Results";
            this.c1DtpTerminalID.Controls.Add(this.grpUniqueId);
            this.c1DtpTerminalID.Controls.Add(this.lblTermIdErrMsg);
            this.c1DtpTerminalID.Controls.Add(this.grpMiles);
            this.c1DtpTerminalID.Controls.Add(this.grpVcin);
            this.c1DtpTerminalID.Location = new System.Drawing.Point(1, 34);
            this.c1DtpTerminalID.Name = "c1DtpTerminalID";
            this.c1DtpTerminalID.Size = new System.Drawing.Size(511, 513);
            this.c1DtpTerminalID.TabIndex = 1;
            this.c1DtpTerminalID.Text = "Terminal ID";
            // 
            // grpUniqueId
            // 
            this.grpUniqueId.Controls.Add(this.lblTerminalId);
            this.grpUniqueId.Controls.Add(this.cmdRequestTermId);
            this.grpUniqueId.Controls.Add(this.lblTerminalIdMsg);
            this.grpUniqueId.Location = new System.Drawing.Point(4, 7);
            this.grpUniqueId.Name = "grpUniqueId";
            this.grpUniqueId.Size = new System.Drawing.Size(499, 104);
            this.grpUniqueId.TabIndex = 50;
            this.grpUniqueId.TabStop = false;
            this.grpUniqueId.Text = "Unique ID:";
            // 
            // lblTerminalId
            // 
            this.lblTerminalId.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTerminalId.Location = new System.Drawing.Point(8, 24);
            this.lblTerminalId.Name = "lblTerminalId";
            this.lblTerminalId.Size = new System.Drawing.Size(484, 24);
            this.lblTerminalId.TabIndex = 48;
            // 
            // cmdRequestTermId
            // 
            this.cmdRequestTermId.AlertColor = System.Drawing.Color.Red;
            this.cmdRequestTermId.AutoClearError = false;
            this.cmdRequestTermId.BackColor = System.Drawing.SystemColors.Control;
            this.cmdRequestTermId.ButtonDownSource = null;
            this.cmdRequestTermId.ButtonHotSource = null;
            this.cmdRequestTermId.ButtonUpSource = null;
            this.cmdRequestTermId.FlashAlert = false;
            this.cmdRequestTermId.FullImageButton = false;
            this.cmdRequestTermId.HotTracking = true;
            this.cmdRequestTermId.Location = new System.Drawing.Point(388, 40);
            this.cmdRequestTermId.Name = "cmdRequestTermId";
            this.cmdRequestTermId.ShowFocusRect = false;
            this.cmdRequestTermId.Size = new System.Drawing.Size(112, 56);
            this.cmdRequestTermId.TabIndex = 50;
            this.cmdRequestTermId.Text = "Request";
            this.cmdRequestTermId.Visible = false;
            this.cmdRequestTermId.Click += new System.EventHandler(this.cmdRequestTermId_Click);
            // 
            // lblTerminalIdMsg
            // 
            this.lblTerminalIdMsg.ForeColor = System.Drawing.Color.Blue;
            this.lblTerminalIdMsg.Location = new System.Drawing.Point(8, 64);
            this.lblTerminalIdMsg.Name = "lblTerminalIdMsg";
            this.lblTerminalIdMsg.Size = new System.Drawing.Size(376, 32);
            this.lblTerminalIdMsg.TabIndex = 49;
            // 
            // lblTermIdErrMsg
            // 
            this.lblTermIdErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblTermIdErrMsg.Location = new System.Drawing.Point(4, 323);
            this.lblTermIdErrMsg.Name = "lblTermIdErrMsg";
            this.lblTermIdErrMsg.Size = new System.Drawing.Size(499, 178);
            this.lblTermIdErrMsg.TabIndex = 49;
            // 
            // grpMiles
            // 
            this.grpMiles.Controls.Add(this.cmdRegisterMiles);
            this.grpMiles.Controls.Add(this.txtMilesPid);
            this.grpMiles.Controls.Add(this.lblMilesPid);
            this.grpMiles.Controls.Add(this.c1cboMilesOri);
            this.grpMiles.Controls.Add(this.lblMilesOri);
            this.grpMiles.Location = new System.Drawing.Point(4, 232);
            this.grpMiles.Name = "grpMiles";
            this.grpMiles.Size = new System.Drawing.Size(499, 80);
            this.grpMiles.TabIndex = 48;
            this.grpMiles.TabStop = false;
            this.grpMiles.Text = "MILES";
            // 
            // cmdRegisterMiles
            // 
            this.cmdRegisterMiles.AlertColor = System.Drawing.Color.Red;
            this.cmdRegisterMiles.AutoClearError = false;
            this.cmdRegisterMiles.BackColor = System.Drawing.SystemColors.Control;
            this.cmdRegisterMiles.ButtonDownSource = null;
            this.cmdRegisterMiles.ButtonHotSource = null;
            this.cmdRegisterMiles.ButtonUpSource = null;
            this.cmdRegisterMiles.FlashAlert = false;
            this.cmdRegisterMiles.FullImageButton = false;
            this.cmdRegisterMiles.HotTracking = true;
            this.cmdRegisterMiles.Location = new System.Drawing.Point(384, 16);
            this.cmdRegisterMiles.Name = "cmdRegisterMiles";
            this.cmdRegisterMiles.ShowFocusRect = false;
            this.cmdRegisterMiles.Size = new System.Drawing.Size(112, 56);
            this.cmdRegisterMiles.TabIndex = 41;
            this.cmdRegisterMiles.Text = "Register";
            this.cmdRegisterMiles.Click += new System.EventHandler(this.cmdRegisterMiles_Click);
            // 
            // txtMilesPid
            // 
            this.txtMilesPid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtMilesPid.Location = new System.Drawing.Point(104, 30);
            this.txtMilesPid.MaxLength = 50;
            this.txtMilesPid.Name = "txtMilesPid";
            this.txtMilesPid.Size = new System.Drawing.Size(259, 29);
            this.txtMilesPid.TabIndex = 37;
            // 
            // lblMilesPid
            // 
            this.lblMilesPid.Location = new System.Drawing.Point(8, 32);
            this.lblMilesPid.Name = "lblMilesPid";
            this.lblMilesPid.Size = new System.Drawing.Size(96, 24);
            this.lblMilesPid.TabIndex = 38;
            this.lblMilesPid.Text = "PID:";
            this.lblMilesPid.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // c1cboMilesOri
            // 
            this.c1cboMilesOri.AddItemSeparator = ';';
            this.c1cboMilesOri.Caption = "";
            this.c1cboMilesOri.CaptionHeight = 17;
            this.c1cboMilesOri.CaptionStyle = style65;
            this.c1cboMilesOri.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1cboMilesOri.ColumnCaptionHeight = 17;
            this.c1cboMilesOri.ColumnFooterHeight = 17;
            this.c1cboMilesOri.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.c1cboMilesOri.ContentHeight = 24;
            this.c1cboMilesOri.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1cboMilesOri.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1cboMilesOri.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.c1cboMilesOri.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1cboMilesOri.EditorHeight = 24;
            this.c1cboMilesOri.EvenRowStyle = style66;
            this.c1cboMilesOri.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1cboMilesOri.FooterStyle = style67;
            this.c1cboMilesOri.GapHeight = 2;
            this.c1cboMilesOri.HeadingStyle = style68;
            this.c1cboMilesOri.HighLightRowStyle = style69;
            this.c1cboMilesOri.Images.Add(((System.Drawing.Image)(resources.GetObject("c1cboMilesOri.Images"))));
            this.c1cboMilesOri.ItemHeight = 15;
            this.c1cboMilesOri.Location = new System.Drawing.Point(104, 64);
            this.c1cboMilesOri.MatchEntryTimeout = ((long)(2000));
            this.c1cboMilesOri.MaxDropDownItems = ((short)(5));
            this.c1cboMilesOri.MaxLength = 32767;
            this.c1cboMilesOri.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1cboMilesOri.Name = "c1cboMilesOri";
            this.c1cboMilesOri.OddRowStyle = style70;
            this.c1cboMilesOri.PartialRightColumn = false;
            this.c1cboMilesOri.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1cboMilesOri.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1cboMilesOri.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1cboMilesOri.SelectedStyle = style71;
            this.c1cboMilesOri.Size = new System.Drawing.Size(264, 30);
            this.c1cboMilesOri.Style = style72;
            this.c1cboMilesOri.TabIndex = 40;
            this.c1cboMilesOri.Visible = false;
            this.c1cboMilesOri.PropBag = resources.GetString("c1cboMilesOri.PropBag");
            // 
            // lblMilesOri
            // 
            this.lblMilesOri.Location = new System.Drawing.Point(8, 67);
            this.lblMilesOri.Name = "lblMilesOri";
            this.lblMilesOri.Size = new System.Drawing.Size(96, 24);
            this.lblMilesOri.TabIndex = 39;
            this.lblMilesOri.Text = "ORI:";
            this.lblMilesOri.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblMilesOri.Visible = false;
            // 
            // grpVcin
            // 
            this.grpVcin.Controls.Add(this.cmdRegisterVcin);
            this.grpVcin.Controls.Add(this.c1cboVcinOri);
            this.grpVcin.Controls.Add(this.lblVcinOri);
            this.grpVcin.Controls.Add(this.txtVcinPid);
            this.grpVcin.Controls.Add(this.lblVcinPid);
            this.grpVcin.Location = new System.Drawing.Point(4, 112);
            this.grpVcin.Name = "grpVcin";
            this.grpVcin.Size = new System.Drawing.Size(499, 112);
            this.grpVcin.TabIndex = 47;
            this.grpVcin.TabStop = false;
            this.grpVcin.Text = "VCIN";
            // 
            // cmdRegisterVcin
            // 
            this.cmdRegisterVcin.AlertColor = System.Drawing.Color.Red;
            this.cmdRegisterVcin.AutoClearError = false;
            this.cmdRegisterVcin.BackColor = System.Drawing.SystemColors.Control;
            this.cmdRegisterVcin.ButtonDownSource = null;
            this.cmdRegisterVcin.ButtonHotSource = null;
            this.cmdRegisterVcin.ButtonUpSource = null;
            this.cmdRegisterVcin.FlashAlert = false;
            this.cmdRegisterVcin.FullImageButton = false;
            this.cmdRegisterVcin.HotTracking = true;
            this.cmdRegisterVcin.Location = new System.Drawing.Point(384, 32);
            this.cmdRegisterVcin.Name = "cmdRegisterVcin";
            this.cmdRegisterVcin.ShowFocusRect = false;
            this.cmdRegisterVcin.Size = new System.Drawing.Size(112, 56);
            this.cmdRegisterVcin.TabIndex = 36;
            this.cmdRegisterVcin.Text = "Register";
            this.cmdRegisterVcin.Click += new System.EventHandler(this.cmdRegisterVcin_Click);
            // 
            // c1cboVcinOri
            // 
            this.c1cboVcinOri.AddItemSeparator = ';';
            this.c1cboVcinOri.Caption = "";
            this.c1cboVcinOri.CaptionHeight = 17;
            this.c1cboVcinOri.CaptionStyle = style73;
            this.c1cboVcinOri.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1cboVcinOri.ColumnCaptionHeight = 17;
            this.c1cboVcinOri.ColumnFooterHeight = 17;
            this.c1cboVcinOri.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.c1cboVcinOri.ContentHeight = 24;
            this.c1cboVcinOri.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1cboVcinOri.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1cboVcinOri.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.c1cboVcinOri.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1cboVcinOri.EditorHeight = 24;
            this.c1cboVcinOri.EvenRowStyle = style74;
            this.c1cboVcinOri.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1cboVcinOri.FooterStyle = style75;
            this.c1cboVcinOri.GapHeight = 2;
            this.c1cboVcinOri.HeadingStyle = style76;
            this.c1cboVcinOri.HighLightRowStyle = style77;
            this.c1cboVcinOri.Images.Add(((System.Drawing.Image)(resources.GetObject("c1cboVcinOri.Images"))));
            this.c1cboVcinOri.ItemHeight = 15;
            this.c1cboVcinOri.Location = new System.Drawing.Point(104, 64);
            this.c1cboVcinOri.MatchEntryTimeout = ((long)(2000));
            this.c1cboVcinOri.MaxDropDownItems = ((short)(5));
            this.c1cboVcinOri.MaxLength = 32767;
            this.c1cboVcinOri.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1cboVcinOri.Name = "c1cboVcinOri";
            this.c1cboVcinOri.OddRowStyle = style78;
            this.c1cboVcinOri.PartialRightColumn = false;
            this.c1cboVcinOri.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1cboVcinOri.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1cboVcinOri.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1cboVcinOri.SelectedStyle = style79;
            this.c1cboVcinOri.Size = new System.Drawing.Size(264, 30);
            this.c1cboVcinOri.Style = style80;
            this.c1cboVcinOri.TabIndex = 35;
            this.c1cboVcinOri.PropBag = resources.GetString("c1cboVcinOri.PropBag");
            // 
            // lblVcinOri
            // 
            this.lblVcinOri.Location = new System.Drawing.Point(8, 67);
            this.lblVcinOri.Name = "lblVcinOri";
            this.lblVcinOri.Size = new System.Drawing.Size(96, 24);
            this.lblVcinOri.TabIndex = 34;
            this.lblVcinOri.Text = "ORI:";
            this.lblVcinOri.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtVcinPid
            // 
            this.txtVcinPid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtVcinPid.Location = new System.Drawing.Point(104, 22);
            this.txtVcinPid.MaxLength = 50;
            this.txtVcinPid.Name = "txtVcinPid";
            this.txtVcinPid.Size = new System.Drawing.Size(259, 29);
            this.txtVcinPid.TabIndex = 32;
            // 
            // lblVcinPid
            // 
            this.lblVcinPid.Location = new System.Drawing.Point(8, 24);
            this.lblVcinPid.Name = "lblVcinPid";
            this.lblVcinPid.Size = new System.Drawing.Size(96, 24);
            this.lblVcinPid.TabIndex = 33;
            this.lblVcinPid.Text = "Term ID:";
            this.lblVcinPid.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // c1DtpAppearance
            //             
            this.c1DtpAppearance.Controls.Add(this.ctrAppearance);
            this.c1DtpAppearance.Location = new System.Drawing.Point(1, 34);
            this.c1DtpAppearance.Name = "c1DtpAppearance";
            this.c1DtpAppearance.Size = new System.Drawing.Size(521, 565);
            this.c1DtpAppearance.TabIndex = 4;
            this.c1DtpAppearance.Text = "Appearance";
            // 
            // ctrAppearance
            // 
            this.ctrAppearance.DayNightScheme = org.fentetix.client.gui.ColorSchemeType.MixedScheme;
            this.ctrAppearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ctrAppearance.Location = new System.Drawing.Point(0, 0);
            this.ctrAppearance.Name = "ctrAppearance";
            this.ctrAppearance.Size = new System.Drawing.Size(516, 559);
            this.ctrAppearance.TabIndex = 0;
            // 
            // c1DtpMapping
            // 
            this.c1DtpMapping.Controls.Add(this.C1DockTabGPS);
            this.c1DtpMapping.Location = new System.Drawing.Point(1, 34);
            this.c1DtpMapping.Name = "c1DtpMapping";
            this.c1DtpMapping.Size = new System.Drawing.Size(521, 565);
            this.c1DtpMapping.TabIndex = 5;
            this.c1DtpMapping.Text = "GPS/Map";            
            // 
            // C1DockTabGPS
            // 
            this.C1DockTabGPS.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;            
            this.C1DockTabGPS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;            
            this.C1DockTabGPS.Controls.Add(this.c1DtpGPS);            
            this.C1DockTabGPS.Location = new System.Drawing.Point(4, 5);
            this.C1DockTabGPS.Name = "C1DockTabGPS";
            this.C1DockTabGPS.SelectedIndex = 0;
            this.C1DockTabGPS.Size = new System.Drawing.Size(513, 548);           
            this.C1DockTabGPS.TabAreaBackColor = System.Drawing.Color.Transparent;            
            this.C1DockTabGPS.TabIndex = 3;
            // 
            // c1DtpGPS
            //             
            this.c1DtpGPS.Controls.Add(this.AVLGroupBox);
            this.c1DtpGPS.Controls.Add(this.statusBox);
            this.c1DtpGPS.Controls.Add(this.gbGPSDevice);
            this.c1DtpGPS.Controls.Add(this.label183);
            this.c1DtpGPS.Location = new System.Drawing.Point(1, 34);
            this.c1DtpGPS.Name = "c1DtpGPS";
            this.c1DtpGPS.Size = new System.Drawing.Size(511, 513);
            this.c1DtpGPS.TabIndex = 0;
            this.c1DtpGPS.Text = "GPS Settings";
            // 
            // AVLGroupBox
            //             
            this.AVLGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.AVLGroupBox.Controls.Add(this.avlCheckBox);
            this.AVLGroupBox.Controls.Add(this.userTextBox);
            this.AVLGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AVLGroupBox.Location = new System.Drawing.Point(274, 232);
            this.AVLGroupBox.Name = "AVLGroupBox";
            this.AVLGroupBox.Size = new System.Drawing.Size(233, 172);
            this.AVLGroupBox.TabIndex = 38;
            this.AVLGroupBox.TabStop = false;
            this.AVLGroupBox.Text = "AVL";
            this.AVLGroupBox.Visible = false;
            // 
            // avlCheckBox
            // 
            this.avlCheckBox.AutoSize = true;
            this.avlCheckBox.Location = new System.Drawing.Point(32, 109);
            this.avlCheckBox.Name = "avlCheckBox";
            this.avlCheckBox.Size = new System.Drawing.Size(109, 28);
            this.avlCheckBox.TabIndex = 38;
            this.avlCheckBox.Text = "AVL OFF";
            this.avlCheckBox.UseVisualStyleBackColor = true;
            this.avlCheckBox.CheckedChanged += new System.EventHandler(this.avlCheckBox_CheckedChanged);
            // 
            // userTextBox
            // 
            this.userTextBox.Location = new System.Drawing.Point(32, 59);
            this.userTextBox.Name = "userTextBox";
            this.userTextBox.Size = new System.Drawing.Size(126, 29);
            this.userTextBox.TabIndex = 37;
            // 
            // statusBox
            // 
            this.statusBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.statusBox.Controls.Add(this.picSemaBlack);
            this.statusBox.Controls.Add(this.satLabel);
            this.statusBox.Controls.Add(this.picSemaRed);
            this.statusBox.Controls.Add(this.testGPSButton);
            this.statusBox.Controls.Add(this.picSemaYellow);
            this.statusBox.Controls.Add(this.picSemaGreen);
            this.statusBox.Controls.Add(this.progressBar1);
            this.statusBox.Controls.Add(this.statusLabel);
            this.statusBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.statusBox.Location = new System.Drawing.Point(3, 232);
            this.statusBox.Name = "statusBox";
            this.statusBox.Size = new System.Drawing.Size(270, 172);
            this.statusBox.TabIndex = 36;
            this.statusBox.TabStop = false;
            this.statusBox.Text = "GPS Status";
            // 
            // picSemaBlack
            // 
            this.picSemaBlack.Image = global::org.fentetix.client.Properties.Resources.Black321;
            this.picSemaBlack.Location = new System.Drawing.Point(193, 29);
            this.picSemaBlack.Name = "picSemaBlack";
            this.picSemaBlack.Size = new System.Drawing.Size(32, 81);
            this.picSemaBlack.TabIndex = 106;
            this.picSemaBlack.TabStop = false;
            // 
            // satLabel
            // 
            this.satLabel.AutoSize = true;
            this.satLabel.Location = new System.Drawing.Point(16, 107);
            this.satLabel.Name = "satLabel";
            this.satLabel.Size = new System.Drawing.Size(127, 24);
            this.satLabel.TabIndex = 105;
            this.satLabel.Text = "Current Status";
            this.satLabel.Visible = false;
            // 
            // picSemaRed
            // 
            this.picSemaRed.Image = global::org.fentetix.client.Properties.Resources.red32;
            this.picSemaRed.Location = new System.Drawing.Point(193, 29);
            this.picSemaRed.Name = "picSemaRed";
            this.picSemaRed.Size = new System.Drawing.Size(32, 81);
            this.picSemaRed.TabIndex = 104;
            this.picSemaRed.TabStop = false;
            // 
            // testGPSButton
            // 
            this.testGPSButton.AlertColor = System.Drawing.Color.Red;
            this.testGPSButton.AutoClearError = false;
            this.testGPSButton.BackColor = System.Drawing.Color.Black;
            this.testGPSButton.ButtonDownSource = null;
            this.testGPSButton.ButtonHotSource = null;
            this.testGPSButton.ButtonUpSource = null;
            this.testGPSButton.FlashAlert = false;
            this.testGPSButton.FullImageButton = false;
            this.testGPSButton.HotTracking = true;
            this.testGPSButton.Location = new System.Drawing.Point(20, 35);
            this.testGPSButton.Name = "testGPSButton";
            this.testGPSButton.ShowFocusRect = false;
            this.testGPSButton.Size = new System.Drawing.Size(113, 40);
            this.testGPSButton.TabIndex = 103;
            this.testGPSButton.Text = "Test GPS";
            this.testGPSButton.Click += new System.EventHandler(this.testGPSButton_Click);
            // 
            // picSemaYellow
            // 
            this.picSemaYellow.Image = global::org.fentetix.client.Properties.Resources.yellow32;
            this.picSemaYellow.Location = new System.Drawing.Point(193, 29);
            this.picSemaYellow.Name = "picSemaYellow";
            this.picSemaYellow.Size = new System.Drawing.Size(32, 81);
            this.picSemaYellow.TabIndex = 100;
            this.picSemaYellow.TabStop = false;
            // 
            // picSemaGreen
            // 
            this.picSemaGreen.Image = global::org.fentetix.client.Properties.Resources.green32;
            this.picSemaGreen.Location = new System.Drawing.Point(193, 28);
            this.picSemaGreen.Name = "picSemaGreen";
            this.picSemaGreen.Size = new System.Drawing.Size(32, 81);
            this.picSemaGreen.TabIndex = 102;
            this.picSemaGreen.TabStop = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(6, 137);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(259, 22);
            this.progressBar1.TabIndex = 1;
            this.progressBar1.Visible = false;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(16, 80);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(127, 24);
            this.statusLabel.TabIndex = 0;
            this.statusLabel.Text = "Current Status";
            this.statusLabel.Visible = false;
            // 
            // gbGPSDevice
            // 
            this.gbGPSDevice.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gbGPSDevice.Controls.Add(this.deviceGroupBox);
            this.gbGPSDevice.Controls.Add(this.radioManualGPS);
            this.gbGPSDevice.Controls.Add(this.radioAutoGPS);
            this.gbGPSDevice.Controls.Add(this.radioNoGPS);
            this.gbGPSDevice.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbGPSDevice.Location = new System.Drawing.Point(3, 15);
            this.gbGPSDevice.Name = "gbGPSDevice";
            this.gbGPSDevice.Size = new System.Drawing.Size(504, 211);
            this.gbGPSDevice.TabIndex = 34;
            this.gbGPSDevice.TabStop = false;
            this.gbGPSDevice.Text = "GPS Device";
            // 
            // deviceGroupBox
            // 
            this.deviceGroupBox.Controls.Add(this.c1CboGPSDevices);
            this.deviceGroupBox.Controls.Add(this.label182);
            this.deviceGroupBox.Controls.Add(this.c1BaudCombo);
            this.deviceGroupBox.Controls.Add(this.c1CboGPSDeviceConfigs);
            this.deviceGroupBox.Controls.Add(this.DeviceLabel);
            this.deviceGroupBox.Controls.Add(this.GPSNumeric);
            this.deviceGroupBox.Enabled = false;
            this.deviceGroupBox.Location = new System.Drawing.Point(14, 103);
            this.deviceGroupBox.Name = "deviceGroupBox";
            this.deviceGroupBox.Size = new System.Drawing.Size(479, 102);
            this.deviceGroupBox.TabIndex = 30;
            this.deviceGroupBox.TabStop = false;
            this.deviceGroupBox.Text = "Device Config";
            // 
            // c1CboGPSDevices
            // 
            this.c1CboGPSDevices.AddItemSeparator = ';';
            this.c1CboGPSDevices.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.c1CboGPSDevices.Caption = "";
            this.c1CboGPSDevices.CaptionHeight = 17;
            this.c1CboGPSDevices.CaptionStyle = style81;
            this.c1CboGPSDevices.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1CboGPSDevices.ColumnCaptionHeight = 17;
            this.c1CboGPSDevices.ColumnFooterHeight = 17;
            this.c1CboGPSDevices.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.c1CboGPSDevices.ContentHeight = 24;
            this.c1CboGPSDevices.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1CboGPSDevices.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1CboGPSDevices.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.c1CboGPSDevices.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1CboGPSDevices.EditorHeight = 24;
            this.c1CboGPSDevices.EvenRowStyle = style82;
            this.c1CboGPSDevices.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1CboGPSDevices.FooterStyle = style83;
            this.c1CboGPSDevices.GapHeight = 2;
            this.c1CboGPSDevices.HeadingStyle = style84;
            this.c1CboGPSDevices.HighLightRowStyle = style85;
            this.c1CboGPSDevices.Images.Add(((System.Drawing.Image)(resources.GetObject("c1CboGPSDevices.Images"))));
            this.c1CboGPSDevices.ItemHeight = 15;
            this.c1CboGPSDevices.Location = new System.Drawing.Point(113, 23);
            this.c1CboGPSDevices.MatchEntryTimeout = ((long)(2000));
            this.c1CboGPSDevices.MaxDropDownItems = ((short)(5));
            this.c1CboGPSDevices.MaxLength = 32767;
            this.c1CboGPSDevices.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1CboGPSDevices.Name = "c1CboGPSDevices";
            this.c1CboGPSDevices.OddRowStyle = style86;
            this.c1CboGPSDevices.PartialRightColumn = false;
            this.c1CboGPSDevices.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1CboGPSDevices.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1CboGPSDevices.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1CboGPSDevices.SelectedStyle = style87;
            this.c1CboGPSDevices.Size = new System.Drawing.Size(360, 30);
            this.c1CboGPSDevices.Style = style88;
            this.c1CboGPSDevices.TabIndex = 22;
            this.c1CboGPSDevices.SelChange += new System.ComponentModel.CancelEventHandler(this.c1CboGPSDevices_SelChange);
            this.c1CboGPSDevices.PropBag = resources.GetString("c1CboGPSDevices.PropBag");
            // 
            // label182
            // 
            this.label182.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label182.Location = new System.Drawing.Point(6, 26);
            this.label182.Name = "label182";
            this.label182.Size = new System.Drawing.Size(97, 24);
            this.label182.TabIndex = 21;
            this.label182.Text = "Device:";
            // 
            // c1BaudCombo
            // 
            this.c1BaudCombo.AddItemSeparator = ';';
            this.c1BaudCombo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.c1BaudCombo.Caption = "";
            this.c1BaudCombo.CaptionHeight = 17;
            this.c1BaudCombo.CaptionStyle = style89;
            this.c1BaudCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1BaudCombo.ColumnCaptionHeight = 17;
            this.c1BaudCombo.ColumnFooterHeight = 17;
            this.c1BaudCombo.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.c1BaudCombo.ContentHeight = 24;
            this.c1BaudCombo.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1BaudCombo.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1BaudCombo.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.c1BaudCombo.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1BaudCombo.EditorHeight = 24;
            this.c1BaudCombo.EvenRowStyle = style90;
            this.c1BaudCombo.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1BaudCombo.FooterStyle = style91;
            this.c1BaudCombo.GapHeight = 2;
            this.c1BaudCombo.HeadingStyle = style92;
            this.c1BaudCombo.HighLightRowStyle = style93;
            this.c1BaudCombo.Images.Add(((System.Drawing.Image)(resources.GetObject("c1BaudCombo.Images"))));
            this.c1BaudCombo.ItemHeight = 15;
            this.c1BaudCombo.Location = new System.Drawing.Point(329, 59);
            this.c1BaudCombo.MatchEntryTimeout = ((long)(2000));
            this.c1BaudCombo.MaxDropDownItems = ((short)(5));
            this.c1BaudCombo.MaxLength = 32767;
            this.c1BaudCombo.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1BaudCombo.Name = "c1BaudCombo";
            this.c1BaudCombo.OddRowStyle = style94;
            this.c1BaudCombo.PartialRightColumn = false;
            this.c1BaudCombo.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1BaudCombo.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1BaudCombo.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1BaudCombo.SelectedStyle = style95;
            this.c1BaudCombo.Size = new System.Drawing.Size(144, 30);
            this.c1BaudCombo.Style = style96;
            this.c1BaudCombo.TabIndex = 25;
            this.c1BaudCombo.Visible = false;
            this.c1BaudCombo.PropBag = resources.GetString("c1BaudCombo.PropBag");
            // 
            // c1CboGPSDeviceConfigs
            // 
            this.c1CboGPSDeviceConfigs.AddItemSeparator = ';';
            this.c1CboGPSDeviceConfigs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.c1CboGPSDeviceConfigs.Caption = "";
            this.c1CboGPSDeviceConfigs.CaptionHeight = 17;
            this.c1CboGPSDeviceConfigs.CaptionStyle = style97;
            this.c1CboGPSDeviceConfigs.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1CboGPSDeviceConfigs.ColumnCaptionHeight = 17;
            this.c1CboGPSDeviceConfigs.ColumnFooterHeight = 17;
            this.c1CboGPSDeviceConfigs.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.c1CboGPSDeviceConfigs.ContentHeight = 24;
            this.c1CboGPSDeviceConfigs.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1CboGPSDeviceConfigs.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1CboGPSDeviceConfigs.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.c1CboGPSDeviceConfigs.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1CboGPSDeviceConfigs.EditorHeight = 24;
            this.c1CboGPSDeviceConfigs.EvenRowStyle = style98;
            this.c1CboGPSDeviceConfigs.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1CboGPSDeviceConfigs.FooterStyle = style99;
            this.c1CboGPSDeviceConfigs.GapHeight = 2;
            this.c1CboGPSDeviceConfigs.HeadingStyle = style100;
            this.c1CboGPSDeviceConfigs.HighLightRowStyle = style101;
            this.c1CboGPSDeviceConfigs.Images.Add(((System.Drawing.Image)(resources.GetObject("c1CboGPSDeviceConfigs.Images"))));
            this.c1CboGPSDeviceConfigs.ItemHeight = 15;
            this.c1CboGPSDeviceConfigs.Location = new System.Drawing.Point(6, 59);
            this.c1CboGPSDeviceConfigs.MatchEntryTimeout = ((long)(2000));
            this.c1CboGPSDeviceConfigs.MaxDropDownItems = ((short)(5));
            this.c1CboGPSDeviceConfigs.MaxLength = 32767;
            this.c1CboGPSDeviceConfigs.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1CboGPSDeviceConfigs.Name = "c1CboGPSDeviceConfigs";
            this.c1CboGPSDeviceConfigs.OddRowStyle = style102;
            this.c1CboGPSDeviceConfigs.PartialRightColumn = false;
            this.c1CboGPSDeviceConfigs.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1CboGPSDeviceConfigs.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1CboGPSDeviceConfigs.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1CboGPSDeviceConfigs.SelectedStyle = style103;
            this.c1CboGPSDeviceConfigs.Size = new System.Drawing.Size(215, 30);
            this.c1CboGPSDeviceConfigs.Style = style104;
            this.c1CboGPSDeviceConfigs.TabIndex = 23;
            this.c1CboGPSDeviceConfigs.Visible = false;
            this.c1CboGPSDeviceConfigs.PropBag = resources.GetString("c1CboGPSDeviceConfigs.PropBag");
            // 
            // DeviceLabel
            // 
            this.DeviceLabel.AutoSize = true;
            this.DeviceLabel.Location = new System.Drawing.Point(220, 62);
            this.DeviceLabel.Name = "DeviceLabel";
            this.DeviceLabel.Size = new System.Drawing.Size(112, 24);
            this.DeviceLabel.TabIndex = 26;
            this.DeviceLabel.Text = "deviceLabel";
            this.DeviceLabel.Visible = false;
            // 
            // GPSNumeric
            // 
            this.GPSNumeric.Location = new System.Drawing.Point(329, 59);
            this.GPSNumeric.Name = "GPSNumeric";
            this.GPSNumeric.Size = new System.Drawing.Size(131, 29);
            this.GPSNumeric.TabIndex = 24;
            this.GPSNumeric.Visible = false;
            // 
            // radioManualGPS
            // 
            this.radioManualGPS.AutoSize = true;
            this.radioManualGPS.Location = new System.Drawing.Point(24, 75);
            this.radioManualGPS.Name = "radioManualGPS";
            this.radioManualGPS.Size = new System.Drawing.Size(90, 28);
            this.radioManualGPS.TabIndex = 29;
            this.radioManualGPS.TabStop = true;
            this.radioManualGPS.Text = "Manual";
            this.radioManualGPS.UseVisualStyleBackColor = true;
            this.radioManualGPS.CheckedChanged += new System.EventHandler(this.radioManualGPS_CheckedChanged);
            // 
            // radioAutoGPS
            // 
            this.radioAutoGPS.AutoSize = true;
            this.radioAutoGPS.Location = new System.Drawing.Point(24, 52);
            this.radioAutoGPS.Name = "radioAutoGPS";
            this.radioAutoGPS.Size = new System.Drawing.Size(67, 28);
            this.radioAutoGPS.TabIndex = 28;
            this.radioAutoGPS.TabStop = true;
            this.radioAutoGPS.Text = "Auto";
            this.radioAutoGPS.UseVisualStyleBackColor = true;
            // 
            // radioNoGPS
            // 
            this.radioNoGPS.AutoSize = true;
            this.radioNoGPS.Location = new System.Drawing.Point(24, 28);
            this.radioNoGPS.Name = "radioNoGPS";
            this.radioNoGPS.Size = new System.Drawing.Size(96, 28);
            this.radioNoGPS.TabIndex = 27;
            this.radioNoGPS.TabStop = true;
            this.radioNoGPS.Text = "No GPS";
            this.radioNoGPS.UseVisualStyleBackColor = true;
            // 
            // label183
            // 
            this.label183.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label183.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label183.ForeColor = System.Drawing.Color.Red;
            this.label183.Location = new System.Drawing.Point(4, 444);
            this.label183.Name = "label183";
            this.label183.Size = new System.Drawing.Size(504, 10);
            this.label183.TabIndex = 33;
            // 
            // cmdSave
            // 
            this.cmdSave.AlertColor = System.Drawing.Color.Red;
            this.cmdSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdSave.AutoClearError = false;
            this.cmdSave.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSave.ButtonDownSource = null;
            this.cmdSave.ButtonHotSource = null;
            this.cmdSave.ButtonUpSource = null;
            this.cmdSave.FlashAlert = false;
            this.cmdSave.FullImageButton = false;
            this.cmdSave.HotTracking = true;
            this.cmdSave.Location = new System.Drawing.Point(58, 620);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.ShowFocusRect = false;
            this.cmdSave.Size = new System.Drawing.Size(112, 56);
            this.cmdSave.TabIndex = 1;
            this.cmdSave.Text = "OK";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdApply
            // 
            this.cmdApply.AlertColor = System.Drawing.Color.Red;
            this.cmdApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdApply.AutoClearError = false;
            this.cmdApply.BackColor = System.Drawing.SystemColors.Control;
            this.cmdApply.ButtonDownSource = null;
            this.cmdApply.ButtonHotSource = null;
            this.cmdApply.ButtonUpSource = null;
            this.cmdApply.FlashAlert = false;
            this.cmdApply.FullImageButton = false;
            this.cmdApply.HotTracking = true;
            this.cmdApply.Location = new System.Drawing.Point(354, 620);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.ShowFocusRect = false;
            this.cmdApply.Size = new System.Drawing.Size(112, 56);
            this.cmdApply.TabIndex = 2;
            this.cmdApply.Text = "Apply";
            this.cmdApply.EnabledChanged += new System.EventHandler(this.cmdApply_EnabledChanged);
            this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.AlertColor = System.Drawing.Color.Red;
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdCancel.AutoClearError = false;
            this.cmdCancel.BackColor = System.Drawing.SystemColors.Control;
            this.cmdCancel.ButtonDownSource = null;
            this.cmdCancel.ButtonHotSource = null;
            this.cmdCancel.ButtonUpSource = null;
            this.cmdCancel.FlashAlert = false;
            this.cmdCancel.FullImageButton = false;
            this.cmdCancel.HotTracking = true;
            this.cmdCancel.Location = new System.Drawing.Point(206, 620);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.ShowFocusRect = false;
            this.cmdCancel.Size = new System.Drawing.Size(112, 56);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // c1DockingTabPage1
            // 
            this.c1DockingTabPage1.CaptionText = "User Settings";
            this.c1DockingTabPage1.Controls.Add(this.groupBox11);
            this.c1DockingTabPage1.Controls.Add(this.groupBox12);
            this.c1DockingTabPage1.Controls.Add(this.groupBox13);
            this.c1DockingTabPage1.Controls.Add(this.groupBox14);
            this.c1DockingTabPage1.Location = new System.Drawing.Point(1, 24);
            this.c1DockingTabPage1.Name = "c1DockingTabPage1";
            this.c1DockingTabPage1.Size = new System.Drawing.Size(516, 569);
            this.c1DockingTabPage1.TabIndex = 1;
            this.c1DockingTabPage1.Text = "General";
            this.c1DockingTabPage1.ToolTipText = "General Settings";
            this.c1DockingTabPage1.Visible = false;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.checkBox1);
            this.groupBox11.Controls.Add(this.checkBox2);
            this.groupBox11.Controls.Add(this.checkBox3);
            this.groupBox11.Location = new System.Drawing.Point(8, 298);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(504, 128);
            this.groupBox11.TabIndex = 28;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Messaging Alerts";
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(8, 88);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(400, 32);
            this.checkBox1.TabIndex = 16;
            this.checkBox1.Text = "On Incident Message";            
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(8, 56);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(400, 32);
            this.checkBox2.TabIndex = 15;
            this.checkBox2.Text = "On Chat Room Message";
            // 
            // checkBox3
            // 
            this.checkBox3.Location = new System.Drawing.Point(8, 24);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(400, 32);
            this.checkBox3.TabIndex = 14;
            this.checkBox3.Text = "On Instant Message";            
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.checkBox4);
            this.groupBox12.Controls.Add(this.checkBox5);
            this.groupBox12.Controls.Add(this.checkBox6);
            this.groupBox12.Location = new System.Drawing.Point(8, 430);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(504, 96);
            this.groupBox12.TabIndex = 27;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Messaging Alert Settings";
            // 
            // checkBox4
            // 
            this.checkBox4.Location = new System.Drawing.Point(232, 24);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(176, 32);
            this.checkBox4.TabIndex = 9;
            this.checkBox4.Text = "Flash";            
            // 
            // checkBox5
            // 
            this.checkBox5.Location = new System.Drawing.Point(8, 56);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(312, 32);
            this.checkBox5.TabIndex = 10;
            this.checkBox5.Text = "Highlight Message Button";            
            // 
            // checkBox6
            // 
            this.checkBox6.Location = new System.Drawing.Point(8, 24);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(160, 32);
            this.checkBox6.TabIndex = 8;
            this.checkBox6.Text = "Play Sound";            
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.checkBox7);
            this.groupBox13.Controls.Add(this.checkBox8);
            this.groupBox13.Controls.Add(this.checkBox9);
            this.groupBox13.Location = new System.Drawing.Point(8, 166);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(504, 128);
            this.groupBox13.TabIndex = 26;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Message Docking";
            // 
            // checkBox7
            // 
            this.checkBox7.Location = new System.Drawing.Point(8, 88);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(368, 32);
            this.checkBox7.TabIndex = 1;
            this.checkBox7.Text = "Dock New Chat Rooms";            
            // 
            // checkBox8
            // 
            this.checkBox8.Location = new System.Drawing.Point(8, 24);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(368, 32);
            this.checkBox8.TabIndex = 0;
            this.checkBox8.Text = "Dock New Incoming Messages";            
            // 
            // checkBox9
            // 
            this.checkBox9.Location = new System.Drawing.Point(8, 56);
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Size = new System.Drawing.Size(368, 32);
            this.checkBox9.TabIndex = 0;
            this.checkBox9.Text = "Dock New Outgoing Messages";            
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.label29);
            this.groupBox14.Controls.Add(this.c1Combo1);
            this.groupBox14.Controls.Add(this.c1Combo2);
            this.groupBox14.Controls.Add(this.c1Combo3);
            this.groupBox14.Controls.Add(this.label30);
            this.groupBox14.Controls.Add(this.label31);
            this.groupBox14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox14.Location = new System.Drawing.Point(8, 8);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(504, 154);
            this.groupBox14.TabIndex = 25;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "User Interface";
        }
	}
}
