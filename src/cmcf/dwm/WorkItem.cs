using System;
using System.Reflection;
using System.Threading;
using log4net;
using org.fentetix.cmcf.exceptions;

namespace org.fentetix.cmcf.dwm
{
	/// <summary>
	/// A unit of work run off the UI thread by the WorkItemQueue. Higher priority runs first.
	/// A failed attempt is retried up to the given number of times, retryDelaySeconds apart,
	/// unless it failed with a WorkItemException or timed out. Complete and Failed are raised on
	/// the queue's worker thread.
	/// </summary>
	public abstract class WorkItem
	{
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public delegate void WorkItemCompleteEventHandler(object sender, WorkItemEventArgs e);
		public delegate void WorkItemFailedEventHandler(object sender, WorkItemEventArgs e);

		public event WorkItemCompleteEventHandler OnWorkItemComplete;
		public event WorkItemFailedEventHandler OnWorkItemFailed;

		private readonly uint myPriority;
		private readonly uint myRetries;
		private readonly uint myRetryDelaySeconds;
		private int myTimeout = 60000;

		protected WorkItem(uint priority, uint retries, uint retryDelaySeconds)
		{
			myPriority = priority;
			myRetries = retries;
			myRetryDelaySeconds = retryDelaySeconds;
		}

		/// <summary>
		/// Milliseconds one attempt may take; a slower attempt fails the item with "Timed out".
		/// </summary>
		public int Timeout
		{
			get { return myTimeout; }
			set { myTimeout = value; }
		}

		internal uint Priority
		{
			get { return myPriority; }
		}

		/// <summary>
		/// The work; the return value becomes WorkItemEventArgs.Result. Throw to fail.
		/// </summary>
		protected abstract object DoWork();

		/// <summary>
		/// Runs the attempts and raises Complete or Failed. Called on a queue worker thread.
		/// </summary>
		internal void Execute()
		{
			WorkItemEventArgs failure;
			for (uint attempt = 0; ; attempt++)
			{
				object result = null;
				Exception error = null;
				// Each attempt runs on its own thread so that the timeout can be enforced; a
				// timed-out attempt is abandoned, never retried alongside itself.
				Thread attemptThread = new Thread(delegate()
				{
					try
					{
						result = DoWork();
					}
					catch (Exception ex)
					{
						error = ex;
					}
				});
				attemptThread.IsBackground = true;
				attemptThread.Start();
				if (!attemptThread.Join(myTimeout))
				{
					failure = new WorkItemEventArgs(null, "Timed out", new TimeoutException("Timed out"));
					break;
				}
				if (error == null)
				{
					Raise(true, new WorkItemEventArgs(result, null, null));
					return;
				}
				if (error is WorkItemException || attempt >= myRetries)
				{
					failure = new WorkItemEventArgs(null, error.Message, error);
					break;
				}
				myLog.Warn(GetType().Name + " attempt " + (attempt + 1) + " failed, retrying: " + error.Message);
				Thread.Sleep((int)myRetryDelaySeconds * 1000);
			}
			myLog.Error(GetType().Name + " failed: " + failure.ErrorDescr, failure.Exception);
			Raise(false, failure);
		}

		private void Raise(bool complete, WorkItemEventArgs e)
		{
			try
			{
				if (complete && OnWorkItemComplete != null)
				{
					OnWorkItemComplete(this, e);
				}
				else if (!complete && OnWorkItemFailed != null)
				{
					OnWorkItemFailed(this, e);
				}
			}
			catch (Exception ex)
			{
				myLog.Error(GetType().Name + " event handler failed.", ex);
			}
		}
	}
}
