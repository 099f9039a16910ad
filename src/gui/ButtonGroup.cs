using System.Collections.Generic;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// All buttons of the control center's button panels (main panel and side panel). Buttons added
    /// while the group is disabled start disabled.
    /// </summary>
    public class ButtonGroup
    {
        private readonly List<ButtonInfo> myButtons = new List<ButtonInfo>();
        private bool myEnabled = true;

        internal List<ButtonInfo> Buttons
        {
            get { return myButtons; }
        }

        internal bool Enabled
        {
            get { return myEnabled; }
            set
            {
                myEnabled = value;
                foreach (ButtonInfo button in myButtons)
                {
                    button.Button.Enabled = value;
                }
            }
        }

        internal void Add(ButtonInfo button)
        {
            button.Button.Enabled = myEnabled;
            myButtons.Add(button);
        }

        internal void Remove(ButtonInfo button)
        {
            myButtons.Remove(button);
        }

        internal ButtonInfo Find(ButtonTypes type)
        {
            return myButtons.Find(delegate(ButtonInfo b) { return b.Type == type; });
        }
    }
}
