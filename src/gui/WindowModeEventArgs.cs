/*
 * Event data carrying a single WindowMode value, fixed at construction and exposed read-only.
 */
using System;

namespace org.fentetix.client.gui
{
    public class WindowModeEventArgs : EventArgs
    {
        private WindowMode myCurrentWindowMode;

        public WindowModeEventArgs(WindowMode currentWindowMode)
        {
            myCurrentWindowMode = currentWindowMode;
        }

        public WindowMode CurrentWindowMode
        {
            get { return myCurrentWindowMode; }
        }
    }
}
