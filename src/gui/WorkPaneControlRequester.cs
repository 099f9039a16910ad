namespace org.fentetix.client.gui
{
    /// <summary>
    /// Lets any code, on any thread, ask for the pane of a button type to be shown; the
    /// WorkPaneController of the control center does it.
    /// </summary>
    public class WorkPaneControlRequester
    {
        internal delegate void ActivationRequestEventHandler(ButtonTypes type);
        internal static event ActivationRequestEventHandler ActivationRequested;

        public static void RequestActivation(ButtonTypes type)
        {
            ActivationRequestEventHandler handler = ActivationRequested;
            if (handler != null)
            {
                handler(type);
            }
        }
    }
}
