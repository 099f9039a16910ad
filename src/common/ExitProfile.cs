namespace org.fentetix.client.common
{
    /// <summary>
    /// Whether the control center is on its way out, and why.
    /// </summary>
    public class ExitProfile
    {
        private bool myExiting;
        private ExitReason myReason;

        public ExitProfile(bool exiting, ExitReason reason)
        {
            myExiting = exiting;
            myReason = reason;
        }

        public bool Exiting
        {
            get { return myExiting; }
            set { myExiting = value; }
        }

        public ExitReason Reason
        {
            get { return myReason; }
            set { myReason = value; }
        }
    }
}
