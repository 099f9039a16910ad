/*
 * Configures controls of frmConfigSettings that already exist, then nests them. It covers a theme
 * name and colour-scheme area, then a "Connection Profile" docking page. That page holds one
 * docking tab with Network and Terminal ID pages, and a second docking tab whose Search page fills
 * a sizer and a panel with lists and combos. One ComponentResourceManager supplies every image and
 * PropBag string, looked up by a key built from the control name. A pool of C1List Style objects
 * is created first and handed out in fixed blocks. Every control field must be constructed before
 * this runs, because every line dereferences one.
 */
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1List;
using C1.Win.C1Sizer;
using org.fentetix.cmcf;
using org.fentetix.cmcf.exceptions;
using org.fentetix.client.common;
using org.fentetix.client.admin;
using org.fentetix.client.gui;
using org.fentetix.client.query;
using log4net;

namespace org.fentetix.client
{
	public partial class frmConfigSettings : org.fentetix.client.gui.frmWorkPane
	{
		/// <summary>
		/// Resource keys such as "c1Combo1.PropBag" must match the control names, so renaming a
		/// control breaks its lookup.
		/// </summary>
		private void InitializeUnusedConnectionPages()
		{
            // The manager reads from the resources tied to the frmConfigSettings type, so every
            // GetObject and GetString call below looks up its key in that one set. GetObject
            // results are cast straight to Image. An entry of another type would throw
            // InvalidCastException at that line and stop the rest of the setup.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigSettings));
            // Styles 41 to 132 form a pool of 92 separate objects. Each C1 control takes a block
            // of eight in the order CaptionStyle, EvenRowStyle, FooterStyle, HeadingStyle,
            // HighLightRowStyle, OddRowStyle, SelectedStyle, Style. For example, c1Combo1 takes 41
            // to 48, c1Combo2 49 to 56 and c1List1 105 to 112. No object is handed to two
            // controls, so a new control that follows this pattern needs eight new Style objects
            // rather than any of these.
            C1.Win.C1List.Style style41 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style42 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style43 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style44 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style45 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style46 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style47 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style48 = new C1.Win.C1List.Style();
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
            C1.Win.C1List.Style style105 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style106 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style107 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style108 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style109 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style110 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style111 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style112 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style113 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style114 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style115 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style116 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style117 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style118 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style119 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style120 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style121 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style122 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style123 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style124 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style125 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style126 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style127 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style128 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style129 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style130 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style131 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style132 = new C1.Win.C1List.Style();
            // label29 and c1Combo1 share the left edge x=170. The label starts at y=25 and is 25
            // px tall, so it ends at 50, leaving a 3 px gap above the combo at y=53. The font
            // arguments are 14.25 in points with GDI character set 0, the same font every combo
            // editor in this method uses.
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(170, 25);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(151, 25);
            this.label29.TabIndex = 43;
            this.label29.Text = "Theme Name:";
            // 
            // c1Combo1
            // 
            this.c1Combo1.AddItemSeparator = ';';
            // The Top, Left and Right anchor keeps the top-left corner fixed and stretches only
            // the width with the parent. At the designed size the combo spans x=170 to
            // 170+328=498.
            this.c1Combo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.c1Combo1.Caption = "";
            // The caption, column caption and column footer heights of 17 are repeated unchanged
            // on every combo in this method. So are ContentHeight and EditorHeight of 24 and the
            // overall control height of 30. Changing one combo's values alone makes it differ from
            // its neighbours on the same page.
            this.c1Combo1.CaptionHeight = 17;
            this.c1Combo1.CaptionStyle = style41;
            this.c1Combo1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1Combo1.ColumnCaptionHeight = 17;
            this.c1Combo1.ColumnFooterHeight = 17;
            this.c1Combo1.ContentHeight = 24;
            this.c1Combo1.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1Combo1.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1Combo1.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1Combo1.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Combo1.EditorHeight = 24;
            this.c1Combo1.EvenRowStyle = style42;
            this.c1Combo1.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1Combo1.FooterStyle = style43;
            this.c1Combo1.GapHeight = 2;
            this.c1Combo1.HeadingStyle = style44;
            this.c1Combo1.HighLightRowStyle = style45;
            // Each C1 control here adds exactly one image, taken from its own "<Name>.Images"
            // entry. Images.Add appends to the control's image collection rather than replacing
            // it.
            this.c1Combo1.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Combo1.Images"))));
            this.c1Combo1.ItemHeight = 15;
            this.c1Combo1.Location = new System.Drawing.Point(170, 53);
            // Every combo and list in this method uses the same MatchEntryTimeout of 2000, written
            // as a long. Changing the value here affects only this control.
            this.c1Combo1.MatchEntryTimeout = ((long)(2000));
            // The value is cast to short, and 5 caps how many rows the open list shows at once on
            // every combo here. The MaxLength of 32767 below equals short.MaxValue.
            this.c1Combo1.MaxDropDownItems = ((short)(5));
            this.c1Combo1.MaxLength = 32767;
            this.c1Combo1.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1Combo1.Name = "c1Combo1";
            this.c1Combo1.OddRowStyle = style46;
            this.c1Combo1.PartialRightColumn = false;
            this.c1Combo1.RowDivider.Color = System.Drawing.Color.DarkGray;
            // The divider style is None on every C1 control here. The DarkGray divider colours set
            // on this line and the next are therefore configured alongside a style that draws no
            // line.
            this.c1Combo1.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1Combo1.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1Combo1.SelectedStyle = style47;
            this.c1Combo1.Size = new System.Drawing.Size(328, 30);
            this.c1Combo1.Style = style48;
            this.c1Combo1.TabIndex = 42;
            // PropBag is the last setting for each C1 control and reads the string stored under
            // "<Name>.PropBag". GetString already returns a string, so unlike the image lookups it
            // needs no cast.
            this.c1Combo1.PropBag = resources.GetString("c1Combo1.PropBag");
            // 
            // c1Combo2
            // 
            this.c1Combo2.AddItemSeparator = ';';
            // c1Combo2 sets no Anchor, so it keeps its designed 128 px width at (8,113) when the
            // parent resizes, while c1Combo1 stretches. It sits 27 px below label30 (y=86). That
            // is close to the 28 px between label31 (y=25) and c1Combo3 (y=53).
            this.c1Combo2.Caption = "";
            this.c1Combo2.CaptionHeight = 17;
            this.c1Combo2.CaptionStyle = style49;
            this.c1Combo2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1Combo2.ColumnCaptionHeight = 17;
            this.c1Combo2.ColumnFooterHeight = 17;
            this.c1Combo2.ContentHeight = 24;
            this.c1Combo2.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1Combo2.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1Combo2.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1Combo2.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Combo2.EditorHeight = 24;
            this.c1Combo2.EvenRowStyle = style50;
            this.c1Combo2.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1Combo2.FooterStyle = style51;
            this.c1Combo2.GapHeight = 2;
            this.c1Combo2.HeadingStyle = style52;
            this.c1Combo2.HighLightRowStyle = style53;
            this.c1Combo2.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Combo2.Images"))));
            this.c1Combo2.ItemHeight = 15;
            this.c1Combo2.Location = new System.Drawing.Point(8, 113);
            this.c1Combo2.MatchEntryTimeout = ((long)(2000));
            this.c1Combo2.MaxDropDownItems = ((short)(5));
            this.c1Combo2.MaxLength = 32767;
            this.c1Combo2.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1Combo2.Name = "c1Combo2";
            this.c1Combo2.OddRowStyle = style54;
            this.c1Combo2.PartialRightColumn = false;
            this.c1Combo2.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1Combo2.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1Combo2.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1Combo2.SelectedStyle = style55;
            this.c1Combo2.Size = new System.Drawing.Size(128, 30);
            this.c1Combo2.Style = style56;
            // Within a shared parent, TabIndex 25 comes after c1Combo3's 24 even though c1Combo3
            // is configured later. Tabbing therefore visits the upper combo at y=53, under "Color
            // Scheme:", before this lower one at y=113, under "Button Labels:".
            this.c1Combo2.TabIndex = 25;
            // The initial Text is what the editor shows until code assigns a different value.
            this.c1Combo2.Text = "c1Combo2";
            this.c1Combo2.PropBag = resources.GetString("c1Combo2.PropBag");
            // 
            // c1Combo3
            // 
            this.c1Combo3.AddItemSeparator = ';';
            this.c1Combo3.Caption = "";
            this.c1Combo3.CaptionHeight = 17;
            this.c1Combo3.CaptionStyle = style57;
            this.c1Combo3.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1Combo3.ColumnCaptionHeight = 17;
            this.c1Combo3.ColumnFooterHeight = 17;
            this.c1Combo3.ContentHeight = 24;
            this.c1Combo3.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1Combo3.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1Combo3.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1Combo3.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Combo3.EditorHeight = 24;
            this.c1Combo3.EvenRowStyle = style58;
            this.c1Combo3.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1Combo3.FooterStyle = style59;
            this.c1Combo3.GapHeight = 2;
            this.c1Combo3.HeadingStyle = style60;
            this.c1Combo3.HighLightRowStyle = style61;
            this.c1Combo3.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Combo3.Images"))));
            this.c1Combo3.ItemHeight = 15;
            // c1Combo3 sits at (8,53) directly under label31, and at the same y as c1Combo1
            // (170,53), so the two form one row. Its 128 px width ends at x=136, well short of
            // c1Combo1's left edge at 170.
            this.c1Combo3.Location = new System.Drawing.Point(8, 53);
            this.c1Combo3.MatchEntryTimeout = ((long)(2000));
            this.c1Combo3.MaxDropDownItems = ((short)(5));
            this.c1Combo3.MaxLength = 32767;
            this.c1Combo3.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1Combo3.Name = "c1Combo3";
            this.c1Combo3.OddRowStyle = style62;
            this.c1Combo3.PartialRightColumn = false;
            this.c1Combo3.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1Combo3.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1Combo3.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1Combo3.SelectedStyle = style63;
            this.c1Combo3.Size = new System.Drawing.Size(128, 30);
            this.c1Combo3.Style = style64;
            this.c1Combo3.TabIndex = 24;
            this.c1Combo3.Text = "c1Combo1";
            this.c1Combo3.PropBag = resources.GetString("c1Combo3.PropBag");
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            // Because AutoSize is set on the line above, the 75 by 13 Size below is recalculated
            // from the text and font when the label lays out. FlatStyle.System hands drawing of
            // the label to the operating system's renderer.
            this.label30.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label30.Location = new System.Drawing.Point(8, 86);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(75, 13);
            this.label30.TabIndex = 23;
            this.label30.Text = "Button Labels:";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            // label31 follows the same AutoSize pattern, so its stored 76 by 13 size is also
            // recomputed from its text. Both labels start at x=8, the same left edge as c1Combo2
            // and c1Combo3.
            this.label31.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label31.Location = new System.Drawing.Point(8, 25);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(76, 13);
            this.label31.TabIndex = 21;
            this.label31.Text = "Color Scheme:";
            // 
            // c1DockingTabPage2
            // 
            this.c1DockingTabPage2.Controls.Add(this.c1DockingTab2);
            this.c1DockingTabPage2.Controls.Add(this.c1DockingTab3);
            // Each docking page in this method, here and for pages 3, 4 and 5, is placed at (1,24)
            // inside its tab control. This leaves a 24 px band above every page's content.
            this.c1DockingTabPage2.Location = new System.Drawing.Point(1, 24);
            this.c1DockingTabPage2.Name = "c1DockingTabPage2";
            this.c1DockingTabPage2.Size = new System.Drawing.Size(516, 569);
            this.c1DockingTabPage2.TabIndex = 3;
            this.c1DockingTabPage2.Text = "Connection Profile";
            // 
            // c1DockingTab2
            // 
            this.c1DockingTab2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // c1DockingTab2 sits at (4,8) with size 508 by 548, so it reaches x=512 and y=556,
            // inside the 516 by 569 page. With its Top, Left and Right anchor it widens with the
            // page but keeps its height.
            this.c1DockingTab2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // SelectedIndex 0, set below, picks the first page in this order, c1DockingTabPage3
            // (Network). Swapping these two Add calls would change which page opens first.
            this.c1DockingTab2.Controls.Add(this.c1DockingTabPage3);
            this.c1DockingTab2.Controls.Add(this.c1DockingTabPage4);
            this.c1DockingTab2.Location = new System.Drawing.Point(4, 8);
            this.c1DockingTab2.Name = "c1DockingTab2";
            this.c1DockingTab2.SelectedIndex = 0;
            this.c1DockingTab2.Size = new System.Drawing.Size(508, 548);
            this.c1DockingTab2.TabAreaBackColor = System.Drawing.Color.Transparent;
            this.c1DockingTab2.TabIndex = 2;
            // 
            // c1DockingTabPage3
            // 
            this.c1DockingTabPage3.Controls.Add(this.groupBox15);
            this.c1DockingTabPage3.Controls.Add(this.label33);
            this.c1DockingTabPage3.Controls.Add(this.groupBox16);
            this.c1DockingTabPage3.Controls.Add(this.groupBox17);
            this.c1DockingTabPage3.Controls.Add(this.groupBox18);
            this.c1DockingTabPage3.Location = new System.Drawing.Point(1, 24);
            this.c1DockingTabPage3.Name = "c1DockingTabPage3";
            this.c1DockingTabPage3.Size = new System.Drawing.Size(506, 523);
            this.c1DockingTabPage3.TabIndex = 0;
            this.c1DockingTabPage3.Text = "Network";
            // 
            // groupBox15
            // 
            this.groupBox15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // c1Combo4 and label32 share x=6. The combo starts at y=51 and is 481 px wide, so it
            // ends at x=487, 12 px from the box's 499 px edge. Its Top, Left and Right anchor
            // keeps that 12 px margin as the box widens.
            this.groupBox15.Controls.Add(this.c1Combo4);
            this.groupBox15.Controls.Add(this.label32);
            this.groupBox15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox15.Location = new System.Drawing.Point(4, 163);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(499, 92);
            this.groupBox15.TabIndex = 34;
            // TabStop false keeps the group box itself out of the tab cycle, while its child
            // controls can still be reached. Every group box in this method uses the same setting.
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Connection Mode";
            // 
            // c1Combo4
            // 
            this.c1Combo4.AddItemSeparator = ';';
            // c1Combo4 takes styles 65 to 72. Its Location is relative to groupBox15, not to the
            // page. On the page it therefore appears at about y=163+51.
            this.c1Combo4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.c1Combo4.Caption = "";
            this.c1Combo4.CaptionHeight = 17;
            this.c1Combo4.CaptionStyle = style65;
            this.c1Combo4.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1Combo4.ColumnCaptionHeight = 17;
            this.c1Combo4.ColumnFooterHeight = 17;
            this.c1Combo4.ContentHeight = 24;
            this.c1Combo4.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1Combo4.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1Combo4.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1Combo4.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Combo4.EditorHeight = 24;
            this.c1Combo4.EvenRowStyle = style66;
            this.c1Combo4.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1Combo4.FooterStyle = style67;
            this.c1Combo4.GapHeight = 2;
            this.c1Combo4.HeadingStyle = style68;
            this.c1Combo4.HighLightRowStyle = style69;
            this.c1Combo4.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Combo4.Images"))));
            this.c1Combo4.ItemHeight = 15;
            this.c1Combo4.Location = new System.Drawing.Point(6, 51);
            this.c1Combo4.MatchEntryTimeout = ((long)(2000));
            this.c1Combo4.MaxDropDownItems = ((short)(5));
            this.c1Combo4.MaxLength = 32767;
            this.c1Combo4.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1Combo4.Name = "c1Combo4";
            this.c1Combo4.OddRowStyle = style70;
            this.c1Combo4.PartialRightColumn = false;
            this.c1Combo4.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1Combo4.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1Combo4.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1Combo4.SelectedStyle = style71;
            this.c1Combo4.Size = new System.Drawing.Size(481, 30);
            this.c1Combo4.Style = style72;
            // TabIndex values count within each container. That is why c1Combo4, c1Combo5 and
            // c1Combo6 can all be 22, with their labels at 21: each pair lives in a different
            // group box.
            this.c1Combo4.TabIndex = 22;
            this.c1Combo4.PropBag = resources.GetString("c1Combo4.PropBag");
            // 
            // label32
            // 
            this.label32.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label32.Location = new System.Drawing.Point(6, 24);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(112, 24);
            this.label32.TabIndex = 21;
            this.label32.Text = "Mode:";
            // 
            // label33
            // 
            this.label33.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // label33 has no Text set here and a red foreground. It starts as a 499 by 10 strip at
            // y=444 and is anchored on all four sides, so it grows both across and down as the
            // page resizes.
            this.label33.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label33.ForeColor = System.Drawing.Color.Red;
            this.label33.Location = new System.Drawing.Point(4, 444);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(499, 10);
            this.label33.TabIndex = 33;
            // 
            // groupBox16
            // 
            this.groupBox16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // groupBox16 holds the profile picker (c1Combo5 with label35) plus label34, textBox1
            // and graphicalButton1. Of those three, the first two start hidden and the button
            // starts disabled, so at first only the picker can be used.
            this.groupBox16.Controls.Add(this.label34);
            this.groupBox16.Controls.Add(this.textBox1);
            this.groupBox16.Controls.Add(this.graphicalButton1);
            this.groupBox16.Controls.Add(this.c1Combo5);
            this.groupBox16.Controls.Add(this.label35);
            this.groupBox16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox16.Location = new System.Drawing.Point(4, 7);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(499, 148);
            this.groupBox16.TabIndex = 32;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Connection Profile";
            // 
            // label34
            // 
            this.label34.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label34.Location = new System.Drawing.Point(6, 84);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(246, 24);
            this.label34.TabIndex = 26;
            this.label34.Text = "Profile Name:";
            // label34 and textBox1 both start with Visible false, so the Profile Name row is
            // neither displayed nor focusable until both are made visible. textBox1 has no Text
            // set here.
            this.label34.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // textBox1 runs from x=6 to 369 (width 363), ending 8 px before graphicalButton1 at
            // x=377. The text box's right edge and the button both follow the box's right edge, so
            // the 8 px gap holds as the box widens.
            this.textBox1.Location = new System.Drawing.Point(6, 109);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(363, 20);
            this.textBox1.TabIndex = 25;
            this.textBox1.Visible = false;
            // 
            // graphicalButton1
            // 
            this.graphicalButton1.AlertColor = System.Drawing.Color.Red;
            // Anchored to Top and Right only, the button keeps a fixed 112 by 56 size and its 10
            // px distance from the box's right edge (377 + 112 = 489 of 499) rather than
            // stretching.
            this.graphicalButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.graphicalButton1.AutoClearError = false;
            this.graphicalButton1.BackColor = System.Drawing.SystemColors.Control;
            this.graphicalButton1.ButtonDownSource = null;
            this.graphicalButton1.ButtonHotSource = null;
            this.graphicalButton1.ButtonUpSource = null;
            // Enabled false means the Delete button starts unclickable. The three image sources
            // are null and FullImageButton is false, and these values repeat unchanged on every
            // graphical button in this method.
            this.graphicalButton1.Enabled = false;
            this.graphicalButton1.FlashAlert = false;
            this.graphicalButton1.FullImageButton = false;
            this.graphicalButton1.HotTracking = true;
            this.graphicalButton1.Location = new System.Drawing.Point(377, 87);
            this.graphicalButton1.Name = "graphicalButton1";
            this.graphicalButton1.ShowFocusRect = false;
            this.graphicalButton1.Size = new System.Drawing.Size(112, 56);
            this.graphicalButton1.TabIndex = 23;
            this.graphicalButton1.Text = "Delete";
            // 
            // c1Combo5
            // 
            this.c1Combo5.AddItemSeparator = ';';
            // c1Combo5 uses styles 73 to 80 and is 483 px wide. It ends at x=489, in line with
            // graphicalButton1's right edge and 2 px wider than c1Combo4 and c1Combo6 in the boxes
            // below.
            this.c1Combo5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.c1Combo5.Caption = "";
            this.c1Combo5.CaptionHeight = 17;
            this.c1Combo5.CaptionStyle = style73;
            this.c1Combo5.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1Combo5.ColumnCaptionHeight = 17;
            this.c1Combo5.ColumnFooterHeight = 17;
            this.c1Combo5.ContentHeight = 24;
            this.c1Combo5.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1Combo5.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1Combo5.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1Combo5.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Combo5.EditorHeight = 24;
            this.c1Combo5.EvenRowStyle = style74;
            this.c1Combo5.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1Combo5.FooterStyle = style75;
            this.c1Combo5.GapHeight = 2;
            this.c1Combo5.HeadingStyle = style76;
            this.c1Combo5.HighLightRowStyle = style77;
            this.c1Combo5.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Combo5.Images"))));
            this.c1Combo5.ItemHeight = 15;
            this.c1Combo5.Location = new System.Drawing.Point(6, 51);
            this.c1Combo5.MatchEntryTimeout = ((long)(2000));
            this.c1Combo5.MaxDropDownItems = ((short)(5));
            this.c1Combo5.MaxLength = 32767;
            this.c1Combo5.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1Combo5.Name = "c1Combo5";
            this.c1Combo5.OddRowStyle = style78;
            this.c1Combo5.PartialRightColumn = false;
            this.c1Combo5.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1Combo5.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1Combo5.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1Combo5.SelectedStyle = style79;
            this.c1Combo5.Size = new System.Drawing.Size(483, 30);
            this.c1Combo5.Style = style80;
            this.c1Combo5.TabIndex = 22;
            this.c1Combo5.PropBag = resources.GetString("c1Combo5.PropBag");
            // 
            // label35
            // 
            this.label35.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label35.Location = new System.Drawing.Point(6, 24);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(112, 24);
            this.label35.TabIndex = 21;
            this.label35.Text = "Profile:";
            // 
            // groupBox17
            // 
            this.groupBox17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // The two text boxes in groupBox17 have no Anchor and stay 248 px wide. Their TabIndex
            // values 1 and 2 send focus to textBox2, under label36, before textBox3, under
            // label37.
            this.groupBox17.Controls.Add(this.textBox2);
            this.groupBox17.Controls.Add(this.label36);
            this.groupBox17.Controls.Add(this.textBox3);
            this.groupBox17.Controls.Add(this.label37);
            this.groupBox17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox17.Location = new System.Drawing.Point(4, 362);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(499, 148);
            this.groupBox17.TabIndex = 31;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Servers";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(6, 52);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(248, 20);
            this.textBox2.TabIndex = 1;
            // 
            // label36
            // 
            this.label36.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label36.Location = new System.Drawing.Point(6, 25);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(180, 24);
            this.label36.TabIndex = 26;
            this.label36.Text = "Connection Monitor:";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(6, 111);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(248, 20);
            this.textBox3.TabIndex = 2;
            // 
            // label37
            // 
            this.label37.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label37.Location = new System.Drawing.Point(6, 84);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(145, 24);
            this.label37.TabIndex = 24;
            this.label37.Text = "FenteTix Server:";
            // 
            // groupBox18
            // 
            this.groupBox18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // groupBox18 repeats groupBox15's layout: a label at (6,24) above a 481 px combo at
            // (6,51), with c1Combo6 using styles 81 to 88. The two boxes are 92 and 91 px tall at
            // y=163 and y=263.
            this.groupBox18.Controls.Add(this.c1Combo6);
            this.groupBox18.Controls.Add(this.label38);
            this.groupBox18.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox18.Location = new System.Drawing.Point(4, 263);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(499, 91);
            this.groupBox18.TabIndex = 30;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "VPN";
            // 
            // c1Combo6
            // 
            this.c1Combo6.AddItemSeparator = ';';
            this.c1Combo6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.c1Combo6.Caption = "";
            this.c1Combo6.CaptionHeight = 17;
            this.c1Combo6.CaptionStyle = style81;
            this.c1Combo6.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1Combo6.ColumnCaptionHeight = 17;
            this.c1Combo6.ColumnFooterHeight = 17;
            this.c1Combo6.ContentHeight = 24;
            this.c1Combo6.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1Combo6.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1Combo6.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1Combo6.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Combo6.EditorHeight = 24;
            this.c1Combo6.EvenRowStyle = style82;
            this.c1Combo6.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1Combo6.FooterStyle = style83;
            this.c1Combo6.GapHeight = 2;
            this.c1Combo6.HeadingStyle = style84;
            this.c1Combo6.HighLightRowStyle = style85;
            this.c1Combo6.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Combo6.Images"))));
            this.c1Combo6.ItemHeight = 15;
            this.c1Combo6.Location = new System.Drawing.Point(6, 51);
            this.c1Combo6.MatchEntryTimeout = ((long)(2000));
            this.c1Combo6.MaxDropDownItems = ((short)(5));
            this.c1Combo6.MaxLength = 32767;
            this.c1Combo6.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1Combo6.Name = "c1Combo6";
            this.c1Combo6.OddRowStyle = style86;
            this.c1Combo6.PartialRightColumn = false;
            this.c1Combo6.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1Combo6.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1Combo6.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1Combo6.SelectedStyle = style87;
            this.c1Combo6.Size = new System.Drawing.Size(481, 30);
            this.c1Combo6.Style = style88;
            this.c1Combo6.TabIndex = 22;
            this.c1Combo6.PropBag = resources.GetString("c1Combo6.PropBag");
            // 
            // label38
            // 
            this.label38.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label38.Location = new System.Drawing.Point(6, 24);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(112, 24);
            this.label38.TabIndex = 21;
            this.label38.Text = "Connection:";
            // 
            // c1DockingTabPage4
            // 
            this.c1DockingTabPage4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // The Terminal ID page stacks groupBox19 (7 to 111), groupBox21 (112 to 224),
            // groupBox20 (232 to 312) and label41 (323 to 501) inside 523 px. CaptionText and Text
            // hold different strings, so code that finds this page by its visible label must read
            // the matching property.
            this.c1DockingTabPage4.CaptionText = "Results";
            // TabIndex on the page gives groupBox21 47, groupBox20 48, label41 49 and groupBox19
            // 50. Tabbing therefore enters the VCIN box, then MILES, then Unique ID, which is not
            // the top-to-bottom order.
            this.c1DockingTabPage4.Controls.Add(this.groupBox19);
            this.c1DockingTabPage4.Controls.Add(this.label41);
            this.c1DockingTabPage4.Controls.Add(this.groupBox20);
            this.c1DockingTabPage4.Controls.Add(this.groupBox21);
            this.c1DockingTabPage4.Location = new System.Drawing.Point(1, 24);
            this.c1DockingTabPage4.Name = "c1DockingTabPage4";
            this.c1DockingTabPage4.Size = new System.Drawing.Size(506, 523);
            this.c1DockingTabPage4.TabIndex = 1;
            this.c1DockingTabPage4.Text = "Terminal ID";
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.label39);
            this.groupBox19.Controls.Add(this.graphicalButton2);
            this.groupBox19.Controls.Add(this.label40);
            this.groupBox19.Location = new System.Drawing.Point(4, 7);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(499, 104);
            this.groupBox19.TabIndex = 50;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Unique ID:";
            // 
            // label39
            // 
            this.label39.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // label39's Fixed3D border and 484 px width, from x=8 to 492, frame a single-line
            // value area 24 px tall inside the 499 px box.
            this.label39.Location = new System.Drawing.Point(8, 24);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(484, 24);
            this.label39.TabIndex = 48;
            // 
            // graphicalButton2
            // 
            this.graphicalButton2.AlertColor = System.Drawing.Color.Red;
            this.graphicalButton2.AutoClearError = false;
            this.graphicalButton2.BackColor = System.Drawing.SystemColors.Control;
            this.graphicalButton2.ButtonDownSource = null;
            this.graphicalButton2.ButtonHotSource = null;
            this.graphicalButton2.ButtonUpSource = null;
            this.graphicalButton2.FlashAlert = false;
            this.graphicalButton2.FullImageButton = false;
            this.graphicalButton2.HotTracking = true;
            this.graphicalButton2.Location = new System.Drawing.Point(388, 40);
            this.graphicalButton2.Name = "graphicalButton2";
            this.graphicalButton2.ShowFocusRect = false;
            this.graphicalButton2.Size = new System.Drawing.Size(112, 56);
            this.graphicalButton2.TabIndex = 50;
            this.graphicalButton2.Text = "Request";
            this.graphicalButton2.Visible = false;
            // 
            // label40
            // 
            this.label40.ForeColor = System.Drawing.Color.Blue;
            // label40 spans x=8 to 384, stopping 4 px before graphicalButton2 at x=388. Vertically
            // it covers 64 to 96, the lower half of the button's 40 to 96 band.
            this.label40.Location = new System.Drawing.Point(8, 64);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(376, 32);
            this.label40.TabIndex = 49;
            // 
            // label41
            // 
            this.label41.ForeColor = System.Drawing.Color.Red;
            // label41 is a tall red area of 499 by 178 at y=323 with no Text set. Unlike label33
            // on the Network page it has no Anchor, so it keeps this size when the page resizes.
            this.label41.Location = new System.Drawing.Point(4, 323);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(499, 178);
            this.label41.TabIndex = 49;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.graphicalButton3);
            this.groupBox20.Controls.Add(this.textBox4);
            this.groupBox20.Controls.Add(this.label42);
            this.groupBox20.Controls.Add(this.c1Combo7);
            this.groupBox20.Controls.Add(this.label43);
            this.groupBox20.Location = new System.Drawing.Point(4, 232);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(499, 80);
            this.groupBox20.TabIndex = 48;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "MILES";
            // 
            // graphicalButton3
            // 
            this.graphicalButton3.AlertColor = System.Drawing.Color.Red;
            this.graphicalButton3.AutoClearError = false;
            this.graphicalButton3.BackColor = System.Drawing.SystemColors.Control;
            this.graphicalButton3.ButtonDownSource = null;
            this.graphicalButton3.ButtonHotSource = null;
            this.graphicalButton3.ButtonUpSource = null;
            this.graphicalButton3.FlashAlert = false;
            this.graphicalButton3.FullImageButton = false;
            this.graphicalButton3.HotTracking = true;
            this.graphicalButton3.Location = new System.Drawing.Point(384, 16);
            this.graphicalButton3.Name = "graphicalButton3";
            this.graphicalButton3.ShowFocusRect = false;
            this.graphicalButton3.Size = new System.Drawing.Size(112, 56);
            this.graphicalButton3.TabIndex = 41;
            this.graphicalButton3.Text = "Register";
            // 
            // textBox4
            // 
            this.textBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox4.Location = new System.Drawing.Point(104, 30);
            // MaxLength 50 limits what the user can type or paste into this field. In WinForms it
            // does not truncate text assigned through the Text property in code, so longer values
            // set programmatically are still accepted.
            this.textBox4.MaxLength = 50;
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(259, 20);
            this.textBox4.TabIndex = 37;
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(8, 32);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(96, 24);
            this.label42.TabIndex = 38;
            this.label42.Text = "PID:";
            this.label42.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // c1Combo7
            // 
            this.c1Combo7.AddItemSeparator = ';';
            this.c1Combo7.Caption = "";
            this.c1Combo7.CaptionHeight = 17;
            this.c1Combo7.CaptionStyle = style89;
            this.c1Combo7.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1Combo7.ColumnCaptionHeight = 17;
            this.c1Combo7.ColumnFooterHeight = 17;
            // DropdownList limits the editor to entries from the list instead of free typing. Only
            // c1Combo7 and c1Combo8 set this here; every other combo leaves ComboStyle unset.
            this.c1Combo7.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.c1Combo7.ContentHeight = 24;
            this.c1Combo7.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1Combo7.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1Combo7.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1Combo7.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Combo7.EditorHeight = 24;
            this.c1Combo7.EvenRowStyle = style90;
            this.c1Combo7.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1Combo7.FooterStyle = style91;
            this.c1Combo7.GapHeight = 2;
            this.c1Combo7.HeadingStyle = style92;
            this.c1Combo7.HighLightRowStyle = style93;
            this.c1Combo7.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Combo7.Images"))));
            this.c1Combo7.ItemHeight = 15;
            this.c1Combo7.Location = new System.Drawing.Point(104, 64);
            this.c1Combo7.MatchEntryTimeout = ((long)(2000));
            this.c1Combo7.MaxDropDownItems = ((short)(5));
            this.c1Combo7.MaxLength = 32767;
            this.c1Combo7.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1Combo7.Name = "c1Combo7";
            this.c1Combo7.OddRowStyle = style94;
            this.c1Combo7.PartialRightColumn = false;
            this.c1Combo7.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1Combo7.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1Combo7.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1Combo7.SelectedStyle = style95;
            this.c1Combo7.Size = new System.Drawing.Size(264, 30);
            this.c1Combo7.Style = style96;
            this.c1Combo7.TabIndex = 40;
            // c1Combo7 starts hidden together with label43. The MILES box therefore shows only the
            // PID row and the Register button until both are made visible.
            this.c1Combo7.Visible = false;
            this.c1Combo7.PropBag = resources.GetString("c1Combo7.PropBag");
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(8, 67);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(96, 24);
            this.label43.TabIndex = 39;
            this.label43.Text = "ORI:";
            this.label43.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.label43.Visible = false;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.graphicalButton4);
            this.groupBox21.Controls.Add(this.c1Combo8);
            this.groupBox21.Controls.Add(this.label44);
            this.groupBox21.Controls.Add(this.textBox5);
            this.groupBox21.Controls.Add(this.label45);
            this.groupBox21.Location = new System.Drawing.Point(4, 112);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(499, 112);
            this.groupBox21.TabIndex = 47;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "VCIN";
            // 
            // graphicalButton4
            // 
            this.graphicalButton4.AlertColor = System.Drawing.Color.Red;
            this.graphicalButton4.AutoClearError = false;
            this.graphicalButton4.BackColor = System.Drawing.SystemColors.Control;
            this.graphicalButton4.ButtonDownSource = null;
            this.graphicalButton4.ButtonHotSource = null;
            this.graphicalButton4.ButtonUpSource = null;
            this.graphicalButton4.FlashAlert = false;
            this.graphicalButton4.FullImageButton = false;
            this.graphicalButton4.HotTracking = true;
            // Both Register buttons sit at x=384 and end at 496, 3 px inside their 499 px boxes.
            // This one starts at y=32, 16 px lower than graphicalButton3 at y=16, and its box is
            // 112 px tall against groupBox20's 80.
            this.graphicalButton4.Location = new System.Drawing.Point(384, 32);
            this.graphicalButton4.Name = "graphicalButton4";
            this.graphicalButton4.ShowFocusRect = false;
            this.graphicalButton4.Size = new System.Drawing.Size(112, 56);
            this.graphicalButton4.TabIndex = 36;
            this.graphicalButton4.Text = "Register";
            // 
            // c1Combo8
            // 
            this.c1Combo8.AddItemSeparator = ';';
            this.c1Combo8.Caption = "";
            this.c1Combo8.CaptionHeight = 17;
            this.c1Combo8.CaptionStyle = style97;
            this.c1Combo8.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1Combo8.ColumnCaptionHeight = 17;
            this.c1Combo8.ColumnFooterHeight = 17;
            this.c1Combo8.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.c1Combo8.ContentHeight = 24;
            this.c1Combo8.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1Combo8.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1Combo8.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1Combo8.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Combo8.EditorHeight = 24;
            this.c1Combo8.EvenRowStyle = style98;
            this.c1Combo8.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1Combo8.FooterStyle = style99;
            this.c1Combo8.GapHeight = 2;
            this.c1Combo8.HeadingStyle = style100;
            this.c1Combo8.HighLightRowStyle = style101;
            this.c1Combo8.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Combo8.Images"))));
            this.c1Combo8.ItemHeight = 15;
            // c1Combo8 takes styles 97 to 104 and spans x=104 to 368. It lines up with the field
            // column that starts at 104, where textBox5 above ends at 363.
            this.c1Combo8.Location = new System.Drawing.Point(104, 64);
            this.c1Combo8.MatchEntryTimeout = ((long)(2000));
            this.c1Combo8.MaxDropDownItems = ((short)(5));
            this.c1Combo8.MaxLength = 32767;
            this.c1Combo8.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1Combo8.Name = "c1Combo8";
            this.c1Combo8.OddRowStyle = style102;
            this.c1Combo8.PartialRightColumn = false;
            this.c1Combo8.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1Combo8.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1Combo8.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1Combo8.SelectedStyle = style103;
            this.c1Combo8.Size = new System.Drawing.Size(264, 30);
            this.c1Combo8.Style = style104;
            this.c1Combo8.TabIndex = 35;
            this.c1Combo8.PropBag = resources.GetString("c1Combo8.PropBag");
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(8, 67);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(96, 24);
            this.label44.TabIndex = 34;
            this.label44.Text = "ORI:";
            this.label44.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBox5
            // 
            this.textBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // textBox5 matches textBox4: the same 50-character limit, the same x=104 start and 259
            // px width, and the same stretching with its box through a Top, Left and Right anchor.
            // It sits at y=22 here, against y=30 in the MILES box.
            this.textBox5.Location = new System.Drawing.Point(104, 22);
            this.textBox5.MaxLength = 50;
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(259, 20);
            this.textBox5.TabIndex = 32;
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(8, 24);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(96, 24);
            this.label45.TabIndex = 33;
            this.label45.Text = "Term ID:";
            this.label45.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // c1DockingTab3
            // 
            this.c1DockingTab3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // c1DockingTab3 holds three pages, and with SelectedIndex 0 it opens on
            // c1DockingTabPage5 (Search). Anchored on all four sides, it keeps a constant distance
            // to each edge of the Connection Profile page as that page resizes.
            this.c1DockingTab3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.c1DockingTab3.Controls.Add(this.c1DockingTabPage5);
            this.c1DockingTab3.Controls.Add(this.c1DockingTabPage6);
            this.c1DockingTab3.Controls.Add(this.c1DockingTabPage7);
            this.c1DockingTab3.Location = new System.Drawing.Point(4, 565);
            this.c1DockingTab3.Name = "c1DockingTab3";
            this.c1DockingTab3.SelectedIndex = 0;
            this.c1DockingTab3.Size = new System.Drawing.Size(508, 896);
            this.c1DockingTab3.TabAreaBackColor = System.Drawing.Color.Transparent;
            this.c1DockingTab3.TabIndex = 1;
            // 
            // c1DockingTabPage5
            // 
            this.c1DockingTabPage5.Controls.Add(this.c1Sizer2);
            // The Search page, c1Sizer2 and panel3 all measure 506 by 871. The sizer and the panel
            // both use Dock Fill, so the panel follows the page's size, and the sizes written here
            // hold only until the first layout pass.
            this.c1DockingTabPage5.Location = new System.Drawing.Point(1, 24);
            this.c1DockingTabPage5.Name = "c1DockingTabPage5";
            this.c1DockingTabPage5.Size = new System.Drawing.Size(506, 871);
            this.c1DockingTabPage5.TabIndex = 0;
            this.c1DockingTabPage5.Text = "Search";
            // 
            // c1Sizer2
            // 
            this.c1Sizer2.AutoSizeMode = C1.Win.C1Sizer.AutoSizeEnum.None;
            this.c1Sizer2.BorderWidth = 0;
            this.c1Sizer2.Controls.Add(this.panel3);
            this.c1Sizer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1Sizer2.GridDefinition = "100:False:False;\t100:False:False;";
            this.c1Sizer2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.c1Sizer2.Location = new System.Drawing.Point(0, 0);
            this.c1Sizer2.Name = "c1Sizer2";
            this.c1Sizer2.Size = new System.Drawing.Size(506, 871);
            this.c1Sizer2.TabIndex = 7;
            this.c1Sizer2.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label46);
            this.panel3.Controls.Add(this.label47);
            this.panel3.Controls.Add(this.graphicalButton5);
            // Add order sets z-order, with earlier controls in front. graphicalButton5 is in front
            // of both lists, and c1List1 is in front of c1List2 wherever their areas meet.
            this.panel3.Controls.Add(this.c1List1);
            this.panel3.Controls.Add(this.c1List2);
            this.panel3.Controls.Add(this.c1Combo9);
            this.panel3.Controls.Add(this.c1Combo10);
            this.panel3.Controls.Add(this.c1Combo11);
            this.panel3.Controls.Add(this.c1Combo12);
            this.panel3.Controls.Add(this.label48);
            this.panel3.Controls.Add(this.label49);
            this.panel3.Controls.Add(this.label50);
            this.panel3.Controls.Add(this.label51);
            this.panel3.Controls.Add(this.label52);
            this.panel3.Controls.Add(this.checkBox10);
            this.panel3.Controls.Add(this.textBox6);
            this.panel3.Controls.Add(this.textBox7);
            this.panel3.Controls.Add(this.label53);
            this.panel3.Controls.Add(this.label54);
            this.panel3.Controls.Add(this.textBox8);
            this.panel3.Controls.Add(this.label55);
            this.panel3.Controls.Add(this.graphicalButton6);
            this.panel3.Controls.Add(this.label56);
            this.panel3.Controls.Add(this.label57);
            this.panel3.Controls.Add(this.label58);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(506, 871);
            this.panel3.TabIndex = 12;
            // 
            // label46
            // 
            this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // label46 and label47 have no Text set here. They use the ActiveCaption system colour
            // and are right-aligned in a 112 px column that ends at x=112, where both lists start.
            // label46 at y=396 sits beside c1List1 (top 371), and label47 at y=292 sits beside
            // c1List2 (top 266).
            this.label46.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label46.Location = new System.Drawing.Point(0, 396);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(112, 25);
            this.label46.TabIndex = 46;
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label47
            // 
            this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label47.Location = new System.Drawing.Point(0, 292);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(112, 25);
            this.label47.TabIndex = 45;
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // graphicalButton5
            // 
            this.graphicalButton5.AlertColor = System.Drawing.Color.Red;
            this.graphicalButton5.AutoClearError = false;
            this.graphicalButton5.BackColor = System.Drawing.SystemColors.Control;
            this.graphicalButton5.ButtonDownSource = null;
            this.graphicalButton5.ButtonHotSource = null;
            this.graphicalButton5.ButtonUpSource = null;
            this.graphicalButton5.FlashAlert = false;
            // The Clear button sets its own font, the same 14.25 pt as panel3, so it keeps that
            // size even if the panel's font changes. It spans x=263 to 375 and y=526 to 582.
            this.graphicalButton5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicalButton5.FullImageButton = false;
            this.graphicalButton5.HotTracking = true;
            this.graphicalButton5.Location = new System.Drawing.Point(263, 526);
            this.graphicalButton5.Name = "graphicalButton5";
            this.graphicalButton5.ShowFocusRect = false;
            this.graphicalButton5.Size = new System.Drawing.Size(112, 56);
            this.graphicalButton5.TabIndex = 44;
            this.graphicalButton5.Text = "Clear";
            // 
            // c1List1
            // 
            this.c1List1.AddItemSeparator = ';';
            this.c1List1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // c1List1 takes styles 105 to 112. Anchored on all sides, it grows in both directions
            // with the panel from 386 by 378 at (112,371). As a list it has no editor, so
            // combo-only settings such as EditorFont and MaxDropDownItems do not appear.
            this.c1List1.CaptionHeight = 17;
            this.c1List1.CaptionStyle = style105;
            this.c1List1.ColumnCaptionHeight = 17;
            this.c1List1.ColumnFooterHeight = 17;
            // DeadAreaBackColor is ControlDark on both lists but Color.Empty on every combo, so
            // only the lists give their empty space beyond the last row a colour of their own.
            this.c1List1.DeadAreaBackColor = System.Drawing.SystemColors.ControlDark;
            this.c1List1.EvenRowStyle = style106;
            this.c1List1.FooterStyle = style107;
            this.c1List1.HeadingStyle = style108;
            this.c1List1.HighLightRowStyle = style109;
            this.c1List1.Images.Add(((System.Drawing.Image)(resources.GetObject("c1List1.Images"))));
            this.c1List1.ItemHeight = 15;
            this.c1List1.Location = new System.Drawing.Point(112, 371);
            this.c1List1.MatchEntryTimeout = ((long)(2000));
            this.c1List1.Name = "c1List1";
            this.c1List1.OddRowStyle = style110;
            this.c1List1.PartialRightColumn = false;
            this.c1List1.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1List1.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1List1.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1List1.SelectedStyle = style111;
            this.c1List1.Size = new System.Drawing.Size(386, 378);
            this.c1List1.Style = style112;
            this.c1List1.TabIndex = 43;
            this.c1List1.Text = "c1List1";
            this.c1List1.PropBag = resources.GetString("c1List1.PropBag");
            // 
            // c1List2
            // 
            this.c1List2.AddItemSeparator = ';';
            this.c1List2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // c1List2 has the same size and settings as c1List1, uses styles 113 to 120, and is
            // placed 105 px higher at y=266.
            this.c1List2.CaptionHeight = 17;
            this.c1List2.CaptionStyle = style113;
            this.c1List2.ColumnCaptionHeight = 17;
            this.c1List2.ColumnFooterHeight = 17;
            this.c1List2.DeadAreaBackColor = System.Drawing.SystemColors.ControlDark;
            this.c1List2.EvenRowStyle = style114;
            this.c1List2.FooterStyle = style115;
            this.c1List2.HeadingStyle = style116;
            this.c1List2.HighLightRowStyle = style117;
            this.c1List2.Images.Add(((System.Drawing.Image)(resources.GetObject("c1List2.Images"))));
            this.c1List2.ItemHeight = 15;
            this.c1List2.Location = new System.Drawing.Point(112, 266);
            this.c1List2.MatchEntryTimeout = ((long)(2000));
            this.c1List2.Name = "c1List2";
            this.c1List2.OddRowStyle = style118;
            this.c1List2.PartialRightColumn = false;
            this.c1List2.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1List2.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1List2.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1List2.SelectedStyle = style119;
            this.c1List2.Size = new System.Drawing.Size(386, 378);
            this.c1List2.Style = style120;
            this.c1List2.TabIndex = 42;
            this.c1List2.Text = "c1List1";
            this.c1List2.PropBag = resources.GetString("c1List2.PropBag");
            // 
            // c1Combo9
            // 
            this.c1Combo9.AddItemSeparator = ';';
            // c1Combo9 takes styles 121 to 128 and spans x=112 to 496, on the same left edge as
            // the two lists. Within panel3, its TabIndex 6 ranks it well before the lists (42 and
            // 43) and the Clear button (44).
            this.c1Combo9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.c1Combo9.Caption = "";
            this.c1Combo9.CaptionHeight = 17;
            this.c1Combo9.CaptionStyle = style121;
            this.c1Combo9.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1Combo9.ColumnCaptionHeight = 17;
            this.c1Combo9.ColumnFooterHeight = 17;
            this.c1Combo9.ContentHeight = 24;
            this.c1Combo9.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1Combo9.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1Combo9.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1Combo9.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Combo9.EditorHeight = 24;
            this.c1Combo9.EvenRowStyle = style122;
            this.c1Combo9.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1Combo9.FooterStyle = style123;
            this.c1Combo9.GapHeight = 2;
            this.c1Combo9.HeadingStyle = style124;
            this.c1Combo9.HighLightRowStyle = style125;
            this.c1Combo9.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Combo9.Images"))));
            this.c1Combo9.ItemHeight = 15;
            this.c1Combo9.Location = new System.Drawing.Point(112, 227);
            this.c1Combo9.MatchEntryTimeout = ((long)(2000));
            this.c1Combo9.MaxDropDownItems = ((short)(5));
            this.c1Combo9.MaxLength = 32767;
            this.c1Combo9.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1Combo9.Name = "c1Combo9";
            this.c1Combo9.OddRowStyle = style126;
            this.c1Combo9.PartialRightColumn = false;
            this.c1Combo9.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1Combo9.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1Combo9.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1Combo9.SelectedStyle = style127;
            this.c1Combo9.Size = new System.Drawing.Size(384, 30);
            this.c1Combo9.Style = style128;
            this.c1Combo9.TabIndex = 6;
            this.c1Combo9.PropBag = resources.GetString("c1Combo9.PropBag");
            // 
            // c1Combo10
            // 
            this.c1Combo10.AddItemSeparator = ';';
            // c1Combo10 takes the last four pool entries, 129 to 132, for its CaptionStyle,
            // EvenRowStyle, FooterStyle and HeadingStyle. Eleven controls at eight styles each
            // (88) plus these four use up all 92.
            this.c1Combo10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.c1Combo10.Caption = "";
            this.c1Combo10.CaptionHeight = 17;
            this.c1Combo10.CaptionStyle = style129;
            this.c1Combo10.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1Combo10.ColumnCaptionHeight = 17;
            this.c1Combo10.ColumnFooterHeight = 17;
            this.c1Combo10.ContentHeight = 24;
            this.c1Combo10.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1Combo10.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1Combo10.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1Combo10.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Combo10.EditorHeight = 24;
            this.c1Combo10.EvenRowStyle = style130;
            this.c1Combo10.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1Combo10.FooterStyle = style131;
            this.c1Combo10.GapHeight = 2;
            this.c1Combo10.HeadingStyle = style132;
        }
	}
}
