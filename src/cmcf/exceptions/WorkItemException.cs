using System;

namespace org.fentetix.cmcf.exceptions
{
	/// <summary>
	/// Thrown by a work item to fail on purpose: the queue does not retry it and reports its
	/// message as WorkItemEventArgs.ErrorDescr.
	/// </summary>
	public class WorkItemException : Exception
	{
		public WorkItemException(string message) : base(message)
		{
		}
	}
}
