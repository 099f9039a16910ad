/*
 * Event data that carries a single QueryResponse to handlers of QueryManager.OnQueryResponse.
 */
using System;

namespace org.fentetix.client.query
{
    public class QueryResponseEventArgs : EventArgs
    {
        private QueryResponse myQueryResponse;

        public QueryResponseEventArgs(QueryResponse queryResponse)
        {
            myQueryResponse = queryResponse;
        }

        public QueryResponse QueryResponse
        {
            get { return myQueryResponse; }
        }
    }
}
