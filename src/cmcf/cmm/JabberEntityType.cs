namespace org.fentetix.cmcf.cmm
{
	/// <summary>
	/// Kind of a Jabber conversation partner.
	/// </summary>
	public enum JabberEntityType
	{
		User,
		GroupChat,
		IncidentChat
	}
}
