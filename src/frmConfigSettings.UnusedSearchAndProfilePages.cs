/*
 * Lays out a search page, a results page and a profile page inside the configuration form, and
 * builds 48 C1List styles that go to two lists and four combos. The resource manager created first
 * is shared by every image and PropBag lookup for those six controls, so it has to exist before
 * them. After the styles, each control's properties are set: label, button, list and combo fields
 * on the search page, then the Results docking page with its buttons and user listing, then the
 * Profile docking page with two group boxes of caption and value label pairs. Every line
 * dereferences an existing form field, so the method must run only after those fields hold
 * instances; otherwise the first property assignment throws NullReferenceException.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.PropertyGridInternal;
using C1.Win.C1Command;
using org.fentetix.client.common;
using org.fentetix.client.directory;
using org.fentetix.client.messaging;
using org.fentetix.client.ws;
using org.fentetix.client.incidents;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.cmm.netprov;
using org.fentetix.cmcf.gis;
using org.fentetix.cmcf.exceptions;
using org.fentetix.client.admin;


namespace org.fentetix.client
{
public partial class frmConfigSettings : org.fentetix.client.gui.frmWorkPane
	{
        /// <summary>
        /// Sets layout on controls created elsewhere. The 48 styles go eight to each of the six
        /// lists and combos, and no style is assigned twice.
        /// </summary>
        private void InitializeUnusedSearchAndProfilePages()
        {
            // Reads from the resource set named after frmConfigSettings, so every key used below,
            // such as "c1List5.Images" or "c1Combo30.PropBag", must exist in that form's resource
            // file. For a key that is absent from an existing resource set, GetObject and
            // GetString return null instead of throwing. This one manager serves all six image
            // lookups and all six PropBag lookups.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigSettings));
            // The numbering fixes the mapping to slots: the n-th control in order (c1List5,
            // c1List6, c1Combo30, c1Combo31, c1Combo32, c1Combo33) gets styles 8n-7 to 8n for
            // Caption, EvenRow, Footer, Heading, HighLightRow, OddRow, Selected and Style, in that
            // order. For example, c1Combo31 is fourth, so it takes style25 to style32. Because
            // each slot has its own instance, changing one slot's appearance leaves every other
            // slot unchanged.
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style9 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style10 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style11 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style12 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style13 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style14 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style15 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style16 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style17 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style18 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style19 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style20 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style21 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style22 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style23 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style24 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style25 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style26 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style27 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style28 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style29 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style30 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style31 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style32 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style33 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style34 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style35 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style36 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style37 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style38 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style39 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style40 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style41 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style42 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style43 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style44 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style45 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style46 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style47 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style48 = new C1.Win.C1List.Style();
            // label148 gets only tab index 45 and right alignment here. Its text, font, size and
            // position are not set by this method, so they keep whatever values the control
            // already holds.
            this.label148.TabIndex = 45;
            this.label148.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // The Clear button starts at x 263 and is 112 px wide, so it ends at 375. Search, set
            // further down, starts at 384, which leaves a 9 px gap, and ends at 496. That is the
            // same right edge as the 384-wide text boxes that begin at x 112.
            this.graphicalButton27.AlertColor = System.Drawing.Color.Red;
            this.graphicalButton27.AutoClearError = false;
            this.graphicalButton27.BackColor = System.Drawing.SystemColors.Control;
            this.graphicalButton27.ButtonDownSource = null;
            this.graphicalButton27.ButtonHotSource = null;
            this.graphicalButton27.ButtonUpSource = null;
            this.graphicalButton27.FlashAlert = false;
            // This 14.25 pt Microsoft Sans Serif font is repeated for nearly every search-page
            // control. A control without an explicit Font takes its parent's font, so dropping one
            // of these lines changes that control's text size.
            this.graphicalButton27.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.graphicalButton27.FullImageButton = false;
            this.graphicalButton27.HotTracking = true;
            this.graphicalButton27.Location = new System.Drawing.Point(263, 526);
            this.graphicalButton27.Name = "graphicalButton27";
            this.graphicalButton27.ShowFocusRect = false;
            this.graphicalButton27.Size = new System.Drawing.Size(112, 56);
            // Tab index 44 is the highest given to a focusable control here. The order runs
            // through the text boxes (0-2), the combos (3-6), the check box (9), Search (10) and
            // the lists (42, 43), so keyboard focus reaches Clear last.
            this.graphicalButton27.TabIndex = 44;
            this.graphicalButton27.Text = "Clear";

            // With AddItemSeparator set to ';', a string passed to the list's AddItem is split
            // into column values at each semicolon. Values that contain a semicolon would
            // therefore spread across columns.
            this.c1List5.AddItemSeparator = ';';
            // Anchoring on all four sides keeps each edge at a fixed distance from the container's
            // matching edge. The list therefore grows in both width and height when the page is
            // resized, unlike the combos, which stretch only sideways.
            this.c1List5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
							| System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
            this.c1List5.CaptionHeight = 17;
            this.c1List5.CaptionStyle = style1;
            this.c1List5.ColumnCaptionHeight = 17;
            this.c1List5.ColumnFooterHeight = 17;
            this.c1List5.DeadAreaBackColor = System.Drawing.SystemColors.ControlDark;
            this.c1List5.EvenRowStyle = style2;
            this.c1List5.FooterStyle = style3;
            this.c1List5.HeadingStyle = style4;
            this.c1List5.HighLightRowStyle = style5;
            // Loads one image from the form resources under "c1List5.Images" and appends it to the
            // list's image collection. The key has to match the resource name exactly for the
            // image to be found.
            this.c1List5.Images.Add(((System.Drawing.Image)(resources.GetObject("c1List5.Images"))));
            this.c1List5.ItemHeight = 15;
            this.c1List5.Location = new System.Drawing.Point(112, 371);
            // The 2000 value gives a two-second window in which typed characters build up into a
            // single incremental search. A longer pause between keystrokes starts a new match.
            this.c1List5.MatchEntryTimeout = ((long)(2000));
            this.c1List5.Name = "c1List5";
            this.c1List5.OddRowStyle = style6;
            this.c1List5.PartialRightColumn = false;
            // Because the divider style below is None, no row divider line is drawn. DarkGray only
            // becomes visible if that style is changed to a drawn line.
            this.c1List5.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1List5.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1List5.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1List5.SelectedStyle = style7;
            // At x 112 with width 386, the list reaches x 498, two pixels past the 496 right edge
            // of the text boxes and combos above it.
            this.c1List5.Size = new System.Drawing.Size(386, 368);
            this.c1List5.Style = style8;
            this.c1List5.TabIndex = 43;
            this.c1List5.Text = "c1List1";
            // The PropBag string comes from the form resources under this control's name. It is
            // assigned last, after all eight style slots are filled, so new property lines for
            // this control belong above it.
            this.c1List5.PropBag = resources.GetString("c1List5.PropBag");

            this.c1List6.AddItemSeparator = ';';
            this.c1List6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
							| System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
            this.c1List6.CaptionHeight = 17;
            this.c1List6.CaptionStyle = style9;
            this.c1List6.ColumnCaptionHeight = 17;
            this.c1List6.ColumnFooterHeight = 17;
            this.c1List6.DeadAreaBackColor = System.Drawing.SystemColors.ControlDark;
            this.c1List6.EvenRowStyle = style10;
            this.c1List6.FooterStyle = style11;
            this.c1List6.HeadingStyle = style12;
            this.c1List6.HighLightRowStyle = style13;
            this.c1List6.Images.Add(((System.Drawing.Image)(resources.GetObject("c1List6.Images"))));
            this.c1List6.ItemHeight = 15;
            // c1List6 starts at y 266, one pixel above the "Skill:" caption label158 at 267, while
            // c1List5 starts at 371, level with the "Discipline:" caption label157. Each list
            // therefore sits beside its own caption.
            this.c1List6.Location = new System.Drawing.Point(112, 266);
            this.c1List6.MatchEntryTimeout = ((long)(2000));
            this.c1List6.Name = "c1List6";
            this.c1List6.OddRowStyle = style14;
            this.c1List6.PartialRightColumn = false;
            this.c1List6.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1List6.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1List6.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1List6.SelectedStyle = style15;
            this.c1List6.Size = new System.Drawing.Size(386, 368);
            this.c1List6.Style = style16;
            // Tab index 42 is one below c1List5's 43, so focus moves from the upper skill list to
            // the lower discipline list, top to bottom.
            this.c1List6.TabIndex = 42;
            this.c1List6.Text = "c1List1";
            this.c1List6.PropBag = resources.GetString("c1List6.PropBag");

            
            // The four combos stand 37 px apart: c1Combo33 at y 116, c1Combo32 at 153, c1Combo31
            // at 190 and c1Combo30 at 227. Their tab indices run 3, 4, 5, 6 in that top-to-bottom
            // order, which reverses the order of the numbers in their names.
            this.c1Combo30.AddItemSeparator = ';';
            // Anchoring to top, left and right widens the combo with its container while its
            // height stays at 30 px.
            this.c1Combo30.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
            this.c1Combo30.Caption = "";
            this.c1Combo30.CaptionHeight = 17;
            this.c1Combo30.CaptionStyle = style17;
            this.c1Combo30.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1Combo30.ColumnCaptionHeight = 17;
            this.c1Combo30.ColumnFooterHeight = 17;
            this.c1Combo30.ContentHeight = 24;
            this.c1Combo30.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1Combo30.EditorBackColor = System.Drawing.SystemColors.Window;
            // The editor font matches the 14.25 pt font of the caption labels at left, so the
            // entered text and its caption are drawn at the same size.
            this.c1Combo30.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.c1Combo30.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Combo30.EditorHeight = 24;
            this.c1Combo30.EvenRowStyle = style18;
            this.c1Combo30.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1Combo30.FooterStyle = style19;
            this.c1Combo30.GapHeight = 2;
            this.c1Combo30.HeadingStyle = style20;
            this.c1Combo30.HighLightRowStyle = style21;
            this.c1Combo30.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Combo30.Images"))));
            this.c1Combo30.ItemHeight = 15;
            this.c1Combo30.Location = new System.Drawing.Point(112, 227);
            this.c1Combo30.MatchEntryTimeout = ((long)(2000));
            // The drop-down shows at most five rows at a time; longer item lists scroll inside it.
            this.c1Combo30.MaxDropDownItems = ((short)(5));
            // 32767 is the largest value of a 16-bit signed integer and the usual text length
            // limit for a Windows Forms text box.
            this.c1Combo30.MaxLength = 32767;
            this.c1Combo30.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1Combo30.Name = "c1Combo30";
            this.c1Combo30.OddRowStyle = style22;
            this.c1Combo30.PartialRightColumn = false;
            this.c1Combo30.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1Combo30.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1Combo30.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1Combo30.SelectedStyle = style23;
            // Each combo is 384 wide from x 112, so its right edge at 496 lines up with the text
            // boxes. This is 2 px narrower than the 386-wide lists below.
            this.c1Combo30.Size = new System.Drawing.Size(384, 30);
            this.c1Combo30.Style = style24;
            this.c1Combo30.TabIndex = 6;
            this.c1Combo30.PropBag = resources.GetString("c1Combo30.PropBag");
            this.c1Combo31.AddItemSeparator = ';';
            this.c1Combo31.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
            this.c1Combo31.Caption = "";
            this.c1Combo31.CaptionHeight = 17;
            this.c1Combo31.CaptionStyle = style25;
            this.c1Combo31.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1Combo31.ColumnCaptionHeight = 17;
            this.c1Combo31.ColumnFooterHeight = 17;
            this.c1Combo31.ContentHeight = 24;
            this.c1Combo31.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1Combo31.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1Combo31.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.c1Combo31.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Combo31.EditorHeight = 24;
            this.c1Combo31.EvenRowStyle = style26;
            this.c1Combo31.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1Combo31.FooterStyle = style27;
            this.c1Combo31.GapHeight = 2;
            this.c1Combo31.HeadingStyle = style28;
            this.c1Combo31.HighLightRowStyle = style29;
            this.c1Combo31.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Combo31.Images"))));
            this.c1Combo31.ItemHeight = 15;
            this.c1Combo31.Location = new System.Drawing.Point(112, 190);
            this.c1Combo31.MatchEntryTimeout = ((long)(2000));
            this.c1Combo31.MaxDropDownItems = ((short)(5));
            this.c1Combo31.MaxLength = 32767;
            this.c1Combo31.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1Combo31.Name = "c1Combo31";
            this.c1Combo31.OddRowStyle = style30;
            this.c1Combo31.PartialRightColumn = false;
            this.c1Combo31.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1Combo31.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1Combo31.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1Combo31.SelectedStyle = style31;
            this.c1Combo31.Size = new System.Drawing.Size(384, 30);
            this.c1Combo31.Style = style32;
            this.c1Combo31.TabIndex = 5;
            this.c1Combo31.PropBag = resources.GetString("c1Combo31.PropBag");
            this.c1Combo32.AddItemSeparator = ';';
            this.c1Combo32.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
            this.c1Combo32.Caption = "";
            this.c1Combo32.CaptionHeight = 17;
            this.c1Combo32.CaptionStyle = style33;
            this.c1Combo32.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1Combo32.ColumnCaptionHeight = 17;
            this.c1Combo32.ColumnFooterHeight = 17;
            this.c1Combo32.ContentHeight = 24;
            this.c1Combo32.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1Combo32.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1Combo32.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.c1Combo32.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Combo32.EditorHeight = 24;
            this.c1Combo32.EvenRowStyle = style34;
            this.c1Combo32.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1Combo32.FooterStyle = style35;
            this.c1Combo32.GapHeight = 2;
            this.c1Combo32.HeadingStyle = style36;
            this.c1Combo32.HighLightRowStyle = style37;
            this.c1Combo32.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Combo32.Images"))));
            this.c1Combo32.ItemHeight = 15;
            this.c1Combo32.Location = new System.Drawing.Point(112, 153);
            this.c1Combo32.MatchEntryTimeout = ((long)(2000));
            this.c1Combo32.MaxDropDownItems = ((short)(5));
            this.c1Combo32.MaxLength = 32767;
            this.c1Combo32.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1Combo32.Name = "c1Combo32";
            this.c1Combo32.OddRowStyle = style38;
            this.c1Combo32.PartialRightColumn = false;
            this.c1Combo32.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1Combo32.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1Combo32.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1Combo32.SelectedStyle = style39;
            this.c1Combo32.Size = new System.Drawing.Size(384, 30);
            this.c1Combo32.Style = style40;
            this.c1Combo32.TabIndex = 4;
            this.c1Combo32.PropBag = resources.GetString("c1Combo32.PropBag");
            this.c1Combo33.AddItemSeparator = ';';
            // Unlike the other three combos, c1Combo33 also anchors to the bottom edge. When the
            // container grows taller, this combo's height grows with it instead of staying at 30
            // px.
            this.c1Combo33.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
							| System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
            this.c1Combo33.Caption = "";
            this.c1Combo33.CaptionHeight = 17;
            this.c1Combo33.CaptionStyle = style41;
            this.c1Combo33.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1Combo33.ColumnCaptionHeight = 17;
            this.c1Combo33.ColumnFooterHeight = 17;
            this.c1Combo33.ContentHeight = 24;
            this.c1Combo33.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1Combo33.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1Combo33.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.c1Combo33.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Combo33.EditorHeight = 24;
            this.c1Combo33.EvenRowStyle = style42;
            this.c1Combo33.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1Combo33.FooterStyle = style43;
            this.c1Combo33.GapHeight = 2;
            this.c1Combo33.HeadingStyle = style44;
            this.c1Combo33.HighLightRowStyle = style45;
            this.c1Combo33.Images.Add(((System.Drawing.Image)(resources.GetObject("c1Combo33.Images"))));
            this.c1Combo33.ItemHeight = 15;
            this.c1Combo33.Location = new System.Drawing.Point(112, 116);
            this.c1Combo33.MatchEntryTimeout = ((long)(2000));
            this.c1Combo33.MaxDropDownItems = ((short)(5));
            this.c1Combo33.MaxLength = 32767;
            this.c1Combo33.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1Combo33.Name = "c1Combo33";
            this.c1Combo33.OddRowStyle = style46;
            this.c1Combo33.PartialRightColumn = false;
            this.c1Combo33.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1Combo33.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1Combo33.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1Combo33.SelectedStyle = style47;
            this.c1Combo33.Size = new System.Drawing.Size(384, 30);
            this.c1Combo33.Style = style48;
            this.c1Combo33.TabIndex = 3;
            this.c1Combo33.PropBag = resources.GetString("c1Combo33.PropBag");
            // The seven caption labels are 112 wide from x 0, so their right-aligned text ends
            // exactly where the fields start at x 112. "Location:" at y 230 pairs with c1Combo30
            // at 227, "State:" at 193 with c1Combo31 at 190, "Unit:" at 156 with c1Combo32 at 153,
            // and "Agency:" at 119 with c1Combo33 at 116.
            this.label149.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label149.Location = new System.Drawing.Point(0, 230);
            this.label149.Name = "label149";
            this.label149.Size = new System.Drawing.Size(112, 25);
            this.label149.TabIndex = 41;
            this.label149.Text = "Location:";
            this.label149.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label150.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label150.Location = new System.Drawing.Point(0, 193);
            this.label150.Name = "label150";
            this.label150.Size = new System.Drawing.Size(112, 25);
            this.label150.TabIndex = 40;
            this.label150.Text = "State:";
            this.label150.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label151.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label151.Location = new System.Drawing.Point(0, 156);
            this.label151.Name = "label151";
            this.label151.Size = new System.Drawing.Size(112, 25);
            this.label151.TabIndex = 39;
            this.label151.Text = "Unit:";
            this.label151.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label152.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label152.Location = new System.Drawing.Point(0, 119);
            this.label152.Name = "label152";
            this.label152.Size = new System.Drawing.Size(112, 25);
            this.label152.TabIndex = 38;
            this.label152.Text = "Agency:";
            this.label152.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // label153 spans x 16 to 498 with a sunken 3D border and centred text. No text is
            // assigned here, so it shows whatever text it already holds. It widens with the
            // container through its top, left and right anchor.
            this.label153.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
            this.label153.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label153.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label153.Location = new System.Drawing.Point(16, 472);
            this.label153.Name = "label153";
            this.label153.Size = new System.Drawing.Size(482, 40);
            this.label153.TabIndex = 27;
            this.label153.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // The check box runs from y 536 to 576, so its centre at 556 sits within 2 px of the
            // centre of the 526-to-582 Clear and Search buttons at its right.
            this.checkBox21.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkBox21.Location = new System.Drawing.Point(16, 536);
            this.checkBox21.Name = "checkBox21";
            this.checkBox21.Size = new System.Drawing.Size(248, 40);
            // Tab index 9 puts the check box after the last combo (6) and just before Search (10).
            this.checkBox21.TabIndex = 9;
            this.checkBox21.Text = "Show online users only";
            // The text box rows are 36 px apart at y 8, 44 and 80. Each caption label sits 2 px
            // lower because it is 25 tall against the box's 29. For textBox22, the box centre is 8
            // + 14.5 = 22.5 and the label156 centre is 10 + 12.5 = 22.5, so the two line up
            // exactly.
            this.textBox22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
            this.textBox22.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBox22.Location = new System.Drawing.Point(112, 8);
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new System.Drawing.Size(384, 29);
            this.textBox22.TabIndex = 0;
            this.textBox23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
            this.textBox23.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBox23.Location = new System.Drawing.Point(112, 44);
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new System.Drawing.Size(384, 29);
            this.textBox23.TabIndex = 1;
            // label154 ("First Name:") at y 46 pairs with textBox23 at 44, while "Last Name:"
            // (label156) pairs with the top box textBox22. The order of these statements is not
            // the on-screen order.
            this.label154.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label154.Location = new System.Drawing.Point(0, 46);
            this.label154.Name = "label154";
            this.label154.Size = new System.Drawing.Size(112, 25);
            this.label154.TabIndex = 16;
            this.label154.Text = "First Name:";
            this.label154.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label155.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            // "User ID:" at y 82 pairs with textBox24 at 80, the third and last free-text field,
            // tab index 2.
            this.label155.Location = new System.Drawing.Point(0, 82);
            this.label155.Name = "label155";
            this.label155.Size = new System.Drawing.Size(112, 25);
            this.label155.TabIndex = 17;
            this.label155.Text = "User ID:";
            this.label155.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.textBox24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
            this.textBox24.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBox24.Location = new System.Drawing.Point(112, 80);
            this.textBox24.Name = "textBox24";
            this.textBox24.Size = new System.Drawing.Size(384, 29);
            this.textBox24.TabIndex = 2;
            this.label156.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            // label156 ("Last Name:") at y 10 captions the top field textBox22, which has tab
            // index 0. Labels never take focus, so their tab indices do not affect the keyboard
            // path through the fields.
            this.label156.Location = new System.Drawing.Point(0, 10);
            this.label156.Name = "label156";
            this.label156.Size = new System.Drawing.Size(112, 25);
            this.label156.TabIndex = 14;
            this.label156.Text = "Last Name:";
            this.label156.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.graphicalButton28.AlertColor = System.Drawing.Color.Red;
            this.graphicalButton28.AutoClearError = false;
            this.graphicalButton28.BackColor = System.Drawing.SystemColors.Control;
            this.graphicalButton28.ButtonDownSource = null;
            this.graphicalButton28.ButtonHotSource = null;
            this.graphicalButton28.ButtonUpSource = null;
            this.graphicalButton28.FlashAlert = false;
            this.graphicalButton28.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.graphicalButton28.FullImageButton = false;
            this.graphicalButton28.HotTracking = true;
            // Search sits at the bottom right of the search layout. With tab index 10 it is the
            // first control focused after the check box.
            this.graphicalButton28.Location = new System.Drawing.Point(384, 526);
            this.graphicalButton28.Name = "graphicalButton28";
            this.graphicalButton28.ShowFocusRect = false;
            this.graphicalButton28.Size = new System.Drawing.Size(112, 56);
            this.graphicalButton28.TabIndex = 10;
            this.graphicalButton28.Text = "Search";
            this.label157.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            // "Discipline:" and "Skill:" have tab indices 36 and 37 and sit at y 371 and 267,
            // opposite the two lists. Like the other captions, they are 112 wide and right-aligned
            // against x 112.
            this.label157.Location = new System.Drawing.Point(0, 371);
            this.label157.Name = "label157";
            this.label157.Size = new System.Drawing.Size(112, 25);
            this.label157.TabIndex = 36;
            this.label157.Text = "Discipline:";
            this.label157.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label158.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label158.Location = new System.Drawing.Point(0, 267);
            this.label158.Name = "label158";
            this.label158.Size = new System.Drawing.Size(112, 25);
            this.label158.TabIndex = 37;
            this.label158.Text = "Skill:";
            this.label158.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // label159 uses a bold 12 pt font, unlike the surrounding 14.25 pt regular text, and
            // spans x 8 to 497. Visible is false, so the hint stays hidden unless some code sets
            // Visible to true.
            this.label159.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
            this.label159.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label159.Location = new System.Drawing.Point(8, 272);
            this.label159.Name = "label159";
            this.label159.Size = new System.Drawing.Size(489, 32);
            this.label159.TabIndex = 3;
            this.label159.Text = "Hold down control key to select multiple skills or disciplines.";
            this.label159.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label159.Visible = false;
            // 
            // c1DockingTabPage21
            // 
            this.c1DockingTabPage21.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
							| System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
            // The Results docking page is filled with the three action buttons and panel14.
            // CaptionText and Text both carry "Results". Its 506 x 861 size is shared with the
            // Profile page below.
            this.c1DockingTabPage21.CaptionText = "Results";
            this.c1DockingTabPage21.Controls.Add(this.graphicalButton29);
            this.c1DockingTabPage21.Controls.Add(this.graphicalButton30);
            this.c1DockingTabPage21.Controls.Add(this.graphicalButton31);
            this.c1DockingTabPage21.Controls.Add(this.panel14);
            this.c1DockingTabPage21.Location = new System.Drawing.Point(1, 24);
            this.c1DockingTabPage21.Name = "c1DockingTabPage21";
            this.c1DockingTabPage21.Size = new System.Drawing.Size(506, 861);
            this.c1DockingTabPage21.TabIndex = 1;
            this.c1DockingTabPage21.Text = "Results";
            // 
            // graphicalButton29
            // 
            this.graphicalButton29.AlertColor = System.Drawing.Color.Red;
            // A bottom and right anchor keeps each button 137 px above the page's bottom edge (861
            // - 668 - 56). The buttons follow the lower-right corner as the page resizes, while
            // the panel above them keeps its size.
            this.graphicalButton29.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.graphicalButton29.AutoClearError = false;
            this.graphicalButton29.BackColor = System.Drawing.SystemColors.Control;
            this.graphicalButton29.ButtonDownSource = null;
            this.graphicalButton29.ButtonHotSource = null;
            this.graphicalButton29.ButtonUpSource = null;
            // All three result buttons start disabled, so clicking them has no effect until
            // Enabled is set to true.
            this.graphicalButton29.Enabled = false;
            this.graphicalButton29.FlashAlert = false;
            // No Font is set for these three buttons, so they take the font of their parent page
            // instead of the 14.25 pt font used on the search page's buttons.
            this.graphicalButton29.FullImageButton = false;
            this.graphicalButton29.HotTracking = true;
            // The three buttons are evenly spaced. "IM" spans x 57 to 169, "Profile" 197 to 309
            // and "Add To Contacts" 337 to 449, each with a 28 px gap. That leaves a 57 px margin
            // on both sides of the 506-wide page (506 - 449 = 57).
            this.graphicalButton29.Location = new System.Drawing.Point(337, 668);
            this.graphicalButton29.Name = "graphicalButton29";
            this.graphicalButton29.ShowFocusRect = false;
            this.graphicalButton29.Size = new System.Drawing.Size(112, 56);
            // The tab indices 3, 4 and 5 follow the buttons from left to right: IM, Profile, then
            // Add To Contacts.
            this.graphicalButton29.TabIndex = 5;
            this.graphicalButton29.Text = "Add To Contacts";
            // 
            // graphicalButton30
            // 
            this.graphicalButton30.AlertColor = System.Drawing.Color.Red;
            this.graphicalButton30.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.graphicalButton30.AutoClearError = false;
            this.graphicalButton30.BackColor = System.Drawing.SystemColors.Control;
            this.graphicalButton30.ButtonDownSource = null;
            this.graphicalButton30.ButtonHotSource = null;
            this.graphicalButton30.ButtonUpSource = null;
            this.graphicalButton30.Enabled = false;
            this.graphicalButton30.FlashAlert = false;
            this.graphicalButton30.FullImageButton = false;
            this.graphicalButton30.HotTracking = true;
            this.graphicalButton30.Location = new System.Drawing.Point(57, 668);
            this.graphicalButton30.Name = "graphicalButton30";
            this.graphicalButton30.ShowFocusRect = false;
            this.graphicalButton30.Size = new System.Drawing.Size(112, 56);
            this.graphicalButton30.TabIndex = 3;
            this.graphicalButton30.Text = "IM";
            // 
            // graphicalButton31
            // 
            this.graphicalButton31.AlertColor = System.Drawing.Color.Red;
            this.graphicalButton31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.graphicalButton31.AutoClearError = false;
            this.graphicalButton31.BackColor = System.Drawing.SystemColors.Control;
            this.graphicalButton31.ButtonDownSource = null;
            this.graphicalButton31.ButtonHotSource = null;
            this.graphicalButton31.ButtonUpSource = null;
            this.graphicalButton31.Enabled = false;
            this.graphicalButton31.FlashAlert = false;
            this.graphicalButton31.FullImageButton = false;
            this.graphicalButton31.HotTracking = true;
            this.graphicalButton31.Location = new System.Drawing.Point(197, 668);
            this.graphicalButton31.Name = "graphicalButton31";
            this.graphicalButton31.ShowFocusRect = false;
            this.graphicalButton31.Size = new System.Drawing.Size(112, 56);
            this.graphicalButton31.TabIndex = 4;
            this.graphicalButton31.Text = "Profile";
            // 
            // panel14
            // 
            this.panel14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel14.Controls.Add(this.userListingControl3);
            // No Anchor is set on panel14, so it keeps the default top-left anchoring and its
            // fixed 489 x 497 size. It spans y 8 to 505, clear of the buttons at 668.
            this.panel14.Location = new System.Drawing.Point(8, 8);
            this.panel14.Name = "panel14";
            // The sunken 3D border takes 2 px on each side. That is why the user listing that
            // fills this panel measures 485 x 493, four pixels smaller than the panel in each
            // direction.
            this.panel14.Size = new System.Drawing.Size(489, 497);
            this.panel14.TabIndex = 6;
            // 
            // userListingControl3
            // 
            this.userListingControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userListingControl3.EnableToolTip = true;
            this.userListingControl3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.userListingControl3.IncludeLocation = false;
            this.userListingControl3.Location = new System.Drawing.Point(0, 0);
            // The listing starts in multi-select mode with offline users shown, tooltips enabled,
            // location left out and the side-bar style off. Other code reading the selection
            // should be ready for several selected users at once.
            this.userListingControl3.MultiSelectMode = true;
            this.userListingControl3.Name = "userListingControl3";
            this.userListingControl3.ShowOfflineUsers = true;
            this.userListingControl3.SideBarStyle = false;
            this.userListingControl3.Size = new System.Drawing.Size(485, 493);
            this.userListingControl3.TabIndex = 0;
            // 
            // c1DockingTabPage22
            // 
            this.c1DockingTabPage22.CaptionText = "Profile";
            this.c1DockingTabPage22.Controls.Add(this.panel15);
            this.c1DockingTabPage22.Location = new System.Drawing.Point(1, 24);
            this.c1DockingTabPage22.Name = "c1DockingTabPage22";
            this.c1DockingTabPage22.Size = new System.Drawing.Size(506, 861);
            this.c1DockingTabPage22.TabIndex = 2;
            this.c1DockingTabPage22.Text = "Profile";
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.graphicalButton32);
            this.panel15.Controls.Add(this.graphicalButton33);
            this.panel15.Controls.Add(this.groupBox44);
            this.panel15.Controls.Add(this.groupBox45);
            // Docking panel15 with Fill makes it match the page's 506 x 861 area. The two group
            // boxes inside it are placed at fixed positions rather than docked.
            this.panel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel15.Location = new System.Drawing.Point(0, 0);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(506, 861);
            this.panel15.TabIndex = 26;
            // 
            // graphicalButton32
            // 
            this.graphicalButton32.AlertColor = System.Drawing.Color.Red;
            // Both profile buttons anchor to the bottom and right, so they follow the page's
            // lower-right corner while the group boxes stay at the top.
            this.graphicalButton32.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.graphicalButton32.AutoClearError = false;
            this.graphicalButton32.BackColor = System.Drawing.SystemColors.Control;
            this.graphicalButton32.ButtonDownSource = null;
            this.graphicalButton32.ButtonHotSource = null;
            this.graphicalButton32.ButtonUpSource = null;
            this.graphicalButton32.FlashAlert = false;
            this.graphicalButton32.FullImageButton = false;
            this.graphicalButton32.HotTracking = true;
            // "IM" spans x 106 to 218 and "Add to Contacts" 288 to 400, which leaves 106 px on
            // both sides (506 - 400 = 106). At y 793 with height 56, their bottoms sit 12 px above
            // the 861 page bottom.
            this.graphicalButton32.Location = new System.Drawing.Point(106, 793);
            this.graphicalButton32.Name = "graphicalButton32";
            this.graphicalButton32.ShowFocusRect = false;
            this.graphicalButton32.Size = new System.Drawing.Size(112, 56);
            // "IM" has tab index 29 and "Add to Contacts" has 28, so keyboard focus reaches the
            // right-hand button before the left-hand one.
            this.graphicalButton32.TabIndex = 29;
            this.graphicalButton32.Text = "IM";
            // 
            // graphicalButton33
            // 
            this.graphicalButton33.AlertColor = System.Drawing.Color.Red;
            this.graphicalButton33.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.graphicalButton33.AutoClearError = false;
            this.graphicalButton33.BackColor = System.Drawing.SystemColors.Control;
            this.graphicalButton33.ButtonDownSource = null;
            this.graphicalButton33.ButtonHotSource = null;
            this.graphicalButton33.ButtonUpSource = null;
            this.graphicalButton33.FlashAlert = false;
            this.graphicalButton33.FullImageButton = false;
            this.graphicalButton33.HotTracking = true;
            this.graphicalButton33.Location = new System.Drawing.Point(288, 793);
            this.graphicalButton33.Name = "graphicalButton33";
            this.graphicalButton33.ShowFocusRect = false;
            this.graphicalButton33.Size = new System.Drawing.Size(112, 56);
            this.graphicalButton33.TabIndex = 28;
            this.graphicalButton33.Text = "Add to Contacts";
            // 
            // groupBox44
            // 
            this.groupBox44.Controls.Add(this.panel16);
            // "Agency Affiliation" starts at y 275, 3 px below the 0-to-272 "User Profile" box,
            // and ends at 507. Both boxes are 498 wide from x 4, which leaves 4 px on each side of
            // the 506-wide panel.
            this.groupBox44.Location = new System.Drawing.Point(4, 275);
            this.groupBox44.Name = "groupBox44";
            this.groupBox44.Size = new System.Drawing.Size(498, 232);
            this.groupBox44.TabIndex = 27;
            // TabStop is false, so the group box is skipped by the Tab key and focus goes straight
            // to the controls it contains.
            this.groupBox44.TabStop = false;
            this.groupBox44.Text = "Agency Affiliation";
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.label160);
            this.panel16.Controls.Add(this.label161);
            this.panel16.Controls.Add(this.label162);
            this.panel16.Controls.Add(this.label163);
            this.panel16.Controls.Add(this.label164);
            this.panel16.Controls.Add(this.label165);
            this.panel16.Controls.Add(this.label166);
            this.panel16.Controls.Add(this.label167);
            this.panel16.Controls.Add(this.label168);
            this.panel16.Controls.Add(this.label169);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Fill;
            // Filling the group box places the panel at (3, 16) with a size of 492 x 213. That is
            // the box's 498 x 232 minus 3 px on each side and 16 px at the top for the caption,
            // plus 3 px at the bottom (232 - 19 = 213).
            this.panel16.Location = new System.Drawing.Point(3, 16);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(492, 213);
            this.panel16.TabIndex = 32;
            // 
            // label160
            // 
            this.label160.AutoEllipsis = true;
            this.label160.Location = new System.Drawing.Point(225, 168);
            this.label160.Name = "label160";
            this.label160.Size = new System.Drawing.Size(257, 25);
            this.label160.TabIndex = 41;
            this.label160.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label161
            // 
            this.label161.Location = new System.Drawing.Point(-12, 168);
            this.label161.Name = "label161";
            this.label161.Size = new System.Drawing.Size(237, 25);
            this.label161.TabIndex = 40;
            this.label161.Text = "Groups:";
            this.label161.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label162
            // 
            this.label162.AutoEllipsis = true;
            this.label162.Location = new System.Drawing.Point(225, 128);
            this.label162.Name = "label162";
            this.label162.Size = new System.Drawing.Size(257, 25);
            this.label162.TabIndex = 39;
            this.label162.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label163
            // 
            this.label163.Location = new System.Drawing.Point(-12, 128);
            this.label163.Name = "label163";
            this.label163.Size = new System.Drawing.Size(237, 25);
            this.label163.TabIndex = 38;
            this.label163.Text = "User Contact at Agency #:";
            this.label163.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label164
            // 
            this.label164.AutoEllipsis = true;
            // label164 holds the value for "Agency Affiliation:" (label165), the top row at y 8.
            this.label164.Location = new System.Drawing.Point(225, 8);
            this.label164.Name = "label164";
            this.label164.Size = new System.Drawing.Size(257, 25);
            this.label164.TabIndex = 37;
            this.label164.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label165
            // 
            this.label165.Location = new System.Drawing.Point(-12, 8);
            this.label165.Name = "label165";
            this.label165.Size = new System.Drawing.Size(237, 25);
            this.label165.TabIndex = 36;
            this.label165.Text = "Agency Affiliation:";
            this.label165.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label166
            // 
            this.label166.AutoEllipsis = true;
            // label166 holds the value for "Agency Short Name:" (label167) at y 48.
            this.label166.Location = new System.Drawing.Point(225, 48);
            this.label166.Name = "label166";
            this.label166.Size = new System.Drawing.Size(257, 25);
            this.label166.TabIndex = 35;
            this.label166.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label167
            // 
            this.label167.Location = new System.Drawing.Point(-12, 48);
            this.label167.Name = "label167";
            this.label167.Size = new System.Drawing.Size(237, 25);
            this.label167.TabIndex = 34;
            this.label167.Text = "Agency Short Name:";
            this.label167.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label168
            // 
            this.label168.AutoEllipsis = true;
            // label168 holds the value for "Agency Contact #:" (label169) at y 88. "Groups:"
            // (label161) and its value label160 sit on the last row at y 168, which ends at 193
            // inside the 213-tall panel.
            this.label168.Location = new System.Drawing.Point(225, 88);
            this.label168.Name = "label168";
            this.label168.Size = new System.Drawing.Size(257, 25);
            this.label168.TabIndex = 33;
            this.label168.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label169
            // 
            this.label169.Location = new System.Drawing.Point(-12, 88);
            this.label169.Name = "label169";
            this.label169.Size = new System.Drawing.Size(237, 25);
            this.label169.TabIndex = 32;
            this.label169.Text = "Agency Contact #:";
            this.label169.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox45
            // 
            this.groupBox45.Controls.Add(this.panel17);
            // "User Profile" sits at the top of panel15, from y 0 to 272, above the agency box.
            // Its tab index 26 is one below the agency box's 27.
            this.groupBox45.Location = new System.Drawing.Point(4, 0);
            this.groupBox45.Name = "groupBox45";
            this.groupBox45.Size = new System.Drawing.Size(498, 272);
            this.groupBox45.TabIndex = 26;
            this.groupBox45.TabStop = false;
            this.groupBox45.Text = "User Profile";
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.label170);
            this.panel17.Controls.Add(this.label171);
            this.panel17.Controls.Add(this.label172);
            this.panel17.Controls.Add(this.label173);
            this.panel17.Controls.Add(this.label174);
            this.panel17.Controls.Add(this.label175);
            this.panel17.Controls.Add(this.label176);
            this.panel17.Controls.Add(this.label177);
            this.panel17.Controls.Add(this.label178);
            this.panel17.Controls.Add(this.label179);
            this.panel17.Controls.Add(this.label180);
            this.panel17.Controls.Add(this.label181);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel17.Location = new System.Drawing.Point(3, 16);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(492, 253);
            this.panel17.TabIndex = 0;
            // 
            // label170
            // 
            this.label170.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            // "User ID:" is on the second row at y 48, using the same -12 start and 237 width as
            // the other captions, so its text ends at x 225.
            this.label170.Location = new System.Drawing.Point(-12, 48);
            this.label170.Name = "label170";
            this.label170.Size = new System.Drawing.Size(237, 25);
            this.label170.TabIndex = 52;
            this.label170.Text = "User ID:";
            this.label170.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label171
            // 
            this.label171.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            // "Name:" is on the top row at y 8, beside the value label label173 that starts at x
            // 225 on the same row.
            this.label171.Location = new System.Drawing.Point(-12, 8);
            this.label171.Name = "label171";
            this.label171.Size = new System.Drawing.Size(237, 25);
            this.label171.TabIndex = 51;
            this.label171.Text = "Name:";
            this.label171.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label172
            // 
            this.label172.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            // "Current Affiliation:" is on the row at y 128, the same 40 px row grid used in the
            // agency box.
            this.label172.Location = new System.Drawing.Point(-12, 128);
            this.label172.Name = "label172";
            this.label172.Size = new System.Drawing.Size(237, 25);
            this.label172.TabIndex = 50;
            this.label172.Text = "Current Affiliation:";
            this.label172.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label173
            // 
            this.label173.AutoEllipsis = true;
            this.label173.Location = new System.Drawing.Point(225, 8);
            this.label173.Name = "label173";
            this.label173.Size = new System.Drawing.Size(257, 25);
            this.label173.TabIndex = 46;
            this.label173.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label174
            // 
            this.label174.AutoEllipsis = true;
            // label174 is on the row at y 208 and ends at 233, which leaves 20 px below it inside
            // the 253-tall panel17. It uses the same 257-wide value column as the other value
            // labels.
            this.label174.Location = new System.Drawing.Point(225, 208);
            this.label174.Name = "label174";
            this.label174.Size = new System.Drawing.Size(257, 25);
            this.label174.TabIndex = 49;
            this.label174.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        }
	}
}
