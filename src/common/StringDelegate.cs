/*
 * Delegate type for handlers that take a single string.
 */
namespace org.fentetix.client.common
{
    public delegate void StringDelegate(string text);
}
