using System;

namespace org.fentetix.cmcf.cmm
{
	public class NetworkConnectionStatusEventArgs : EventArgs
	{
		private readonly long myRoundTripTime;

		public NetworkConnectionStatusEventArgs(long roundTripTime)
		{
			myRoundTripTime = roundTripTime;
		}

		/// <summary>
		/// Ping round trip time to the server in milliseconds; -1 when there is no answer.
		/// </summary>
		public long RoundTripTime
		{
			get { return myRoundTripTime; }
		}
	}
}
