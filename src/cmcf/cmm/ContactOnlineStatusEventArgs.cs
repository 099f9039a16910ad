/*
 * Event data for a contact's online status change. It carries the user id, the resource string and
 * the new ContactOnlineStatus, all fixed in the constructor and exposed read-only.
 */
using System;

namespace org.fentetix.cmcf.cmm
{
	public class ContactOnlineStatusEventArgs : EventArgs
	{
		private readonly string myUserId;
		private readonly string myResource;
		private readonly ContactOnlineStatus myOnlineStatus;

		public ContactOnlineStatusEventArgs(string userId, string resource, ContactOnlineStatus onlineStatus)
		{
			myUserId = userId;
			myResource = resource;
			myOnlineStatus = onlineStatus;
		}

		public string UserId
		{
			get { return myUserId; }
		}

		public string Resource
		{
			get { return myResource; }
		}

		public ContactOnlineStatus OnlineStatus
		{
			get { return myOnlineStatus; }
		}
	}
}
