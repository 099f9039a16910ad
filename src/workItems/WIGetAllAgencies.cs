using System.Web.Services.Protocols;

using org.fentetix.client.ws.SearchAPI;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Gets all agencies. Result: Agency[].
	/// </summary>
	public class WIGetAllAgencies : WorkItem
	{
		private readonly CMMController myCmm;

		public WIGetAllAgencies(CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			try
			{
				using (SearchAPI ws = WebServiceHelper.CreateProxy<SearchAPI>(myCmm, Timeout))
				{
					return ws.GetAllAgencies(myCmm.SecurityToken) ?? new Agency[0];
				}
			}
			catch (SoapException ex)
			{
				throw WebServiceHelper.Refusal(myCmm, ex);
			}
		}
	}
}
