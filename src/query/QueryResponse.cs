/*
 * Holds one immutable response. Urgency, source, subject and text are fixed by the constructor,
 * and the receipt time is stamped at construction. frmQuery shows each of these in its own column.
 */
using System;

namespace org.fentetix.client.query
{
    /// <summary>
    /// One response from a query system to a query the user made.
    /// </summary>
    public class QueryResponse
    {
        private QueryUrgency myUrgency;
        private QuerySource mySource;
        private string mySubject;
        private string myText;
        private DateTime myReceived;

        public QueryResponse(QueryUrgency urgency, QuerySource source, string subject, string text)
        {
            myUrgency = urgency;
            mySource = source;
            mySubject = subject;
            myText = text;
            // This is the local clock at the moment the object is built, not a time supplied by
            // the query system.
            myReceived = DateTime.Now;
        }

        public QueryUrgency Urgency
        {
            get { return myUrgency; }
        }

        public QuerySource Source
        {
            get { return mySource; }
        }

        public string Subject
        {
            get { return mySubject; }
        }

        public string Text
        {
            get { return myText; }
        }

        public DateTime Received
        {
            get { return myReceived; }
        }
    }
}
