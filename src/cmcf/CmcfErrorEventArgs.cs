/*
 * Event data pairing an exception with a text describing the error. Both are set once in the
 * constructor and only read afterward.
 */
using System;

namespace org.fentetix.cmcf
{
	public class CmcfErrorEventArgs : EventArgs
	{
		private readonly Exception myException;
		private readonly string myErrorDescr;

		public CmcfErrorEventArgs(Exception exception, string errorDescr)
		{
			myException = exception;
			myErrorDescr = errorDescr;
		}

		public Exception Exception
		{
			get { return myException; }
		}

		public string ErrorDescr
		{
			get { return myErrorDescr; }
		}
	}
}
