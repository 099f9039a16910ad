namespace org.fentetix.cmcf.cmm
{
	/// <summary>
	/// A Jabber conversation partner: a user or a chat room.
	/// </summary>
	public class JabberEntity
	{
		private readonly string myId;
		private readonly JabberEntityType myEntityType;

		public JabberEntity(string id, JabberEntityType entityType)
		{
			myId = id;
			myEntityType = entityType;
		}

		/// <summary>
		/// The user id (without the Jabber domain), or the room name of a chat.
		/// </summary>
		public string Id
		{
			get { return myId; }
		}

		public JabberEntityType EntityType
		{
			get { return myEntityType; }
		}
	}
}
