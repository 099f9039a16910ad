using System.Collections.Generic;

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

        // Whose contacts were last refreshed, and their user ids.
        private string myOwner;
        private HashSet<string> myUserIds = new HashSet<string>();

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

        /// <summary>
        /// Takes the user ids of a refreshed contact list of owner. Against the last refresh of the
        /// same owner, raises AddContactTrigger for each new id and RemoveContactTrigger for each one gone.
        /// </summary>
        internal void Update(string owner, ICollection<string> userIds)
        {
            HashSet<string> last = myUserIds;
            bool sameOwner = owner == myOwner;
            myOwner = owner;
            myUserIds = new HashSet<string>(userIds);
            if (!sameOwner)
            {
                return;
            }
            foreach (string userId in myUserIds)
            {
                if (!last.Contains(userId))
                {
                    AddContactTrigger?.Invoke(userId);
                }
            }
            foreach (string userId in last)
            {
                if (!myUserIds.Contains(userId))
                {
                    RemoveContactTrigger?.Invoke(userId);
                }
            }
        }
    }
}
