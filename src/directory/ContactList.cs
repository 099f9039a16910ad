namespace org.fentetix.client.directory
{
    /// <summary>
    /// The user's contact list; tells listeners when a contact is added or removed.
    /// </summary>
    public class ContactList
    {
        public delegate void AddContactEventHandler(string userId);
        public delegate void RemoveContactEventHandler(string userId);

        public event AddContactEventHandler AddContactTrigger;
        public event RemoveContactEventHandler RemoveContactTrigger;

        private static ContactList myInstance;
        private static readonly object myInstanceLock = new object();

        private ContactList()
        {
        }

        public static ContactList getInstance()
        {
            lock (myInstanceLock)
            {
                if (myInstance == null)
                {
                    myInstance = new ContactList();
                }
                return myInstance;
            }
        }
    }
}
