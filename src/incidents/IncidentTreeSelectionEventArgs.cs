using System;

using org.fentetix.client.ws.LoginAPI;

namespace org.fentetix.client.incidents
{
    /// <summary>
    /// The state whose part of the incident tree is selected; Location is null when nothing is.
    /// </summary>
    public class IncidentTreeSelectionEventArgs : EventArgs
    {
        private State myLocation;

        public IncidentTreeSelectionEventArgs(State location)
        {
            myLocation = location;
        }

        public State Location
        {
            get { return myLocation; }
        }
    }
}
