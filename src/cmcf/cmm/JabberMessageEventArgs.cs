using System;

namespace org.fentetix.cmcf.cmm
{
	public class JabberMessageEventArgs : EventArgs
	{
		private readonly JabberEntity myFromEntity;

		public JabberMessageEventArgs(JabberEntity fromEntity)
		{
			myFromEntity = fromEntity;
		}

		public JabberEntity FromEntity
		{
			get { return myFromEntity; }
		}
	}
}
