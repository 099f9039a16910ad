using System;

namespace org.fentetix.client.common
{
    /// <summary>
    /// Argument of CommonTasksManager.ContactsRefreshed; the contacts themselves are in the Session
    /// key "org.fentetix.client.myContactList".
    /// </summary>
    public class ContactsEventArgs : EventArgs
    {
    }
}
