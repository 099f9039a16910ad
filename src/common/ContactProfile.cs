using org.fentetix.client.ws.ProfileAPI;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.common
{
    /// <summary>
    /// One entry of the contact list (Session key "org.fentetix.client.myContactList", keyed by user id).
    /// </summary>
    public class ContactProfile
    {
        private UserActiveProfile myProfile;
        private ContactOnlineStatus myContactStatus;

        public ContactProfile(UserActiveProfile profile, ContactOnlineStatus contactStatus)
        {
            myProfile = profile;
            myContactStatus = contactStatus;
        }

        public UserActiveProfile Profile
        {
            get { return myProfile; }
        }

        public ContactOnlineStatus ContactStatus
        {
            get { return myContactStatus; }
        }
    }
}
