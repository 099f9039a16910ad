using System;

namespace org.fentetix.cmcf.cmm
{
	public class ConnectionStatusEventArgs : EventArgs
	{
		private readonly ConnectionStatus myStatus;
		private readonly string myExtendedInfo;

		public ConnectionStatusEventArgs(ConnectionStatus status, string extendedInfo)
		{
			myStatus = status;
			myExtendedInfo = extendedInfo;
		}

		public ConnectionStatus Status
		{
			get { return myStatus; }
		}

		/// <summary>
		/// Detail from the source of the change, e.g. "Manual mode", "Connected", "LoggedOff".
		/// </summary>
		public string ExtendedInfo
		{
			get { return myExtendedInfo; }
		}
	}
}
