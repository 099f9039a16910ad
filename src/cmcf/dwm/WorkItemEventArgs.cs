using System;

namespace org.fentetix.cmcf.dwm
{
	/// <summary>
	/// Outcome of a work item: Result on success; ErrorDescr and Exception on failure.
	/// </summary>
	public class WorkItemEventArgs : EventArgs
	{
		private readonly object myResult;
		private readonly string myErrorDescr;
		private readonly Exception myException;

		public WorkItemEventArgs(object result, string errorDescr, Exception ex)
		{
			myResult = result;
			myErrorDescr = errorDescr;
			myException = ex;
		}

		public object Result
		{
			get { return myResult; }
		}

		public string ErrorDescr
		{
			get { return myErrorDescr; }
		}

		public Exception Exception
		{
			get { return myException; }
		}
	}
}
