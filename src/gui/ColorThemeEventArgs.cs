using System;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Argument of ColorManager.ColorThemeDownloadCompleted.
    /// </summary>
    public class ColorThemeEventArgs : EventArgs
    {
    }
}
