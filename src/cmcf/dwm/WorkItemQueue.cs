using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using log4net;

namespace org.fentetix.cmcf.dwm
{
	/// <summary>
	/// Runs queued work items on a few background worker threads, highest priority first and,
	/// within one priority, in the order they were added.
	/// </summary>
	public class WorkItemQueue
	{
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private const int WORKER_COUNT = 3;

		private readonly List<WorkItem> myItems = new List<WorkItem>();
		private bool myIsStopped = false;

		public WorkItemQueue()
		{
			for (int i = 0; i < WORKER_COUNT; i++)
			{
				Thread worker = new Thread(new ThreadStart(Work));
				worker.IsBackground = true;
				worker.Name = "WorkItemQueue " + i;
				worker.Start();
			}
		}

		public void AddWorkItem(WorkItem workItem)
		{
			lock (myItems)
			{
				// Inserted after every item of the same or higher priority.
				int index = 0;
				while (index < myItems.Count && myItems[index].Priority >= workItem.Priority)
				{
					index++;
				}
				myItems.Insert(index, workItem);
				Monitor.Pulse(myItems);
			}
		}

		/// <summary>
		/// Drops the items that have not started; running items finish.
		/// </summary>
		public void CancelAllWorkItems()
		{
			lock (myItems)
			{
				myLog.Debug("Cancelling " + myItems.Count + " queued work items.");
				myItems.Clear();
			}
		}

		internal void Stop()
		{
			lock (myItems)
			{
				myIsStopped = true;
				myItems.Clear();
				Monitor.PulseAll(myItems);
			}
		}

		private void Work()
		{
			while (true)
			{
				WorkItem item;
				lock (myItems)
				{
					while (myItems.Count == 0 && !myIsStopped)
					{
						Monitor.Wait(myItems);
					}
					if (myIsStopped)
					{
						return;
					}
					item = myItems[0];
					myItems.RemoveAt(0);
				}
				try
				{
					item.Execute();
				}
				catch (Exception ex)
				{
					myLog.Error("Work item " + item.GetType().Name + " failed.", ex);
				}
			}
		}
	}
}
