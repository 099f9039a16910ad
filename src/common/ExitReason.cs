/*
 * The reasons the client can give for exiting.
 */
namespace org.fentetix.client.common
{
    public enum ExitReason
    {
        ExpiredToken,
        CancelLogin,
        Logout,
        NewProfile,
        Unknown
    }
}
