using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Panel of pane buttons laid out in a grid. Each button carries its ButtonInfo in Tag; a click
    /// goes to ButtonManager.HandleButtonClick.
    /// </summary>
    public class ButtonPanel : Panel
    {
        private readonly List<ButtonInfo> myButtons = new List<ButtonInfo>();
        private int myMaxAcross;
        private int myMaxDown;
        private bool myFillAcross = true;

        /// <summary>Font size (points) of the button labels.</summary>
        public float LabelFontSize
        {
            get { return Font.SizeInPoints; }
        }

        /// <summary>Most buttons in a row; 0 puts all buttons in one row.</summary>
        internal int MaxAcross
        {
            set { myMaxAcross = value; }
        }

        /// <summary>Most buttons in a column when filling down; 0 puts all buttons in one column.</summary>
        internal int MaxDown
        {
            set { myMaxDown = value; }
        }

        internal bool FillAcross
        {
            set { myFillAcross = value; }
        }

        /// <summary>
        /// Adds a button. The security level and the argument are kept in the configuration only:
        /// every configured button is open to every user. imagePath is relative to the program folder.
        /// </summary>
        public void AddButton(ButtonTypes type, string caption, string argument, string imagePath, int securityLevel)
        {
            Button button = new Button();
            button.Text = caption;
            button.FlatStyle = FlatStyle.Flat;
            if (ButtonInfo.LabelFontSize > 0)
            {
                button.Font = new Font(Font.FontFamily, ButtonInfo.LabelFontSize);
            }
            if (!string.IsNullOrEmpty(imagePath) && File.Exists(Path.Combine(Application.StartupPath, imagePath)))
            {
                button.Image = Image.FromFile(Path.Combine(Application.StartupPath, imagePath));
                button.TextImageRelation = TextImageRelation.ImageAboveText;
            }
            ButtonInfo info = new ButtonInfo(type, button);
            button.Tag = info;
            button.Click += new EventHandler(button_Click);
            myButtons.Add(info);
            Controls.Add(button);
            ButtonManager.GetInstance().ButtonGroup.Add(info);
            info.SetDown(ButtonManager.GetInstance().IsPaneShowing(type));
            RedoButtonLayout();
        }

        public void ClearPanel()
        {
            foreach (ButtonInfo info in myButtons)
            {
                ButtonManager.GetInstance().ButtonGroup.Remove(info);
                info.ClearAlert();
                Controls.Remove(info.Button);
                info.Button.Dispose();
            }
            myButtons.Clear();
        }

        /// <summary>The button at position index (in the order added), or null.</summary>
        public ButtonInfo GetButton(int index)
        {
            return (index >= 0 && index < myButtons.Count) ? myButtons[index] : null;
        }

        public bool ContainsButton(ButtonInfo button)
        {
            return myButtons.Contains(button);
        }

        /// <summary>Grid size for the current buttons: columns and rows.</summary>
        internal Size GetGrid()
        {
            int count = Math.Max(1, myButtons.Count);
            if (myFillAcross)
            {
                int across = myMaxAcross > 0 ? Math.Min(myMaxAcross, count) : count;
                return new Size(across, (count + across - 1) / across);
            }
            int down = myMaxDown > 0 ? Math.Min(myMaxDown, count) : count;
            return new Size((count + down - 1) / down, down);
        }

        /// <summary>
        /// Places the buttons in equal cells over the panel, row by row when filling across, column by column otherwise.
        /// </summary>
        public void RedoButtonLayout()
        {
            Size grid = GetGrid();
            int width = ClientSize.Width / grid.Width;
            int height = Math.Min(ClientSize.Height / grid.Height, 72);
            for (int i = 0; i < myButtons.Count; i++)
            {
                int column = myFillAcross ? i % grid.Width : i / grid.Height;
                int row = myFillAcross ? i / grid.Width : i % grid.Height;
                myButtons[i].Button.SetBounds(column * width + 2, row * height + 2, width - 4, height - 4);
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            RedoButtonLayout();
        }

        private void button_Click(object sender, EventArgs e)
        {
            ButtonManager.GetInstance().HandleButtonClick((ButtonInfo)((Control)sender).Tag);
        }
    }
}
