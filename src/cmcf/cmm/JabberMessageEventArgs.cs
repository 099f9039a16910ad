/*
 * Event data for an incoming message, pairing the sending JabberEntity with the body text. Both
 * are set in the constructor and never change.
 */
using System;

namespace org.fentetix.cmcf.cmm
{
	public class JabberMessageEventArgs : EventArgs
	{
		private readonly JabberEntity myFromEntity;
		private readonly string myBody;

		public JabberMessageEventArgs(JabberEntity fromEntity, string body)
		{
			myFromEntity = fromEntity;
			myBody = body;
		}

		public JabberEntity FromEntity
		{
			get { return myFromEntity; }
		}

		/// <summary>
		/// The message's text.
		/// </summary>
		public string Body
		{
			get { return myBody; }
		}
	}
}
