using System;
using System.Reflection;
using log4net;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.cmcf
{
	/// <summary>
	/// Holds the communications manager (CMM) and the work-item queue, the FenteTix server time
	/// and the AVL (vehicle location) listening state.
	/// </summary>
	public class CMCFManager : IDisposable
	{
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private const string AVL_NODE = "fentetix/avl";

		private static readonly object myLock = new object();
		private static CMCFManager myInstance;

		private readonly CMMController myCMM = new CMMController();
		private readonly WorkItemQueue myWorkItemQueue = new WorkItemQueue();
		// Server time minus local time; zero until the server's time is known.
		private TimeSpan myFenteTixTimeOffset = TimeSpan.Zero;
		private bool myIsAVLListening = false;
		private string myAVLUserAgency = null;
		private bool myIsLoggedInVCIN = false;
		private bool myIsLoggedInMETERS = false;

		private CMCFManager()
		{
		}

		public static CMCFManager GetInstance()
		{
			lock (myLock)
			{
				if (myInstance == null)
				{
					myInstance = new CMCFManager();
				}
				return myInstance;
			}
		}

		public CMMController CMM
		{
			get { return myCMM; }
		}

		public WorkItemQueue WorkItemQueue
		{
			get { return myWorkItemQueue; }
		}

		/// <summary>
		/// Re-reads the configuration after the settings were saved.
		/// </summary>
		public void UpdateConfig()
		{
			Config.GetInstance().GetConfig();
		}

		#region FenteTix time

		/// <summary>
		/// The FenteTix server's clock (local clock until SetFenteTixTime was called).
		/// </summary>
		public DateTime FenteTixTime
		{
			get { return DateTime.Now + myFenteTixTimeOffset; }
		}

		/// <summary>
		/// Records the server's current time, e.g. from the login answer.
		/// </summary>
		public void SetFenteTixTime(DateTime serverTime)
		{
			myFenteTixTimeOffset = serverTime - DateTime.Now;
		}

		#endregion

		#region AVL

		/// <summary>
		/// The agency whose vehicles the user follows.
		/// </summary>
		public string AVLUserAgency
		{
			get { return myAVLUserAgency; }
			set { myAVLUserAgency = value; }
		}

		public bool IsAVLListening
		{
			get { return myIsAVLListening; }
		}

		/// <summary>
		/// Subscribes to the AVL node (once).
		/// </summary>
		public void startAVLListening()
		{
			if (!myIsAVLListening)
			{
				myCMM.SubscribeToJabberNode(AVL_NODE, Guid.NewGuid().ToString());
				myIsAVLListening = true;
				myLog.Info("AVL listening started.");
			}
		}

		public void stopAVLListening()
		{
			if (myIsAVLListening)
			{
				myCMM.UnsubscribeFromJabberNode(AVL_NODE, Guid.NewGuid().ToString());
				myIsAVLListening = false;
				myLog.Info("AVL listening stopped.");
			}
		}

		#endregion

		public bool isLoggedInVCIN
		{
			get { return myIsLoggedInVCIN; }
			set { myIsLoggedInVCIN = value; }
		}

		public bool isLoggedInMETERS
		{
			get { return myIsLoggedInMETERS; }
			set { myIsLoggedInMETERS = value; }
		}

		/// <summary>
		/// Stops AVL listening and the work-item queue at program end.
		/// </summary>
		public void Dispose()
		{
			stopAVLListening();
			myWorkItemQueue.Stop();
		}
	}
}
