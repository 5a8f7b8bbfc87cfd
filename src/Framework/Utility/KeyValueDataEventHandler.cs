/*
 * Handler signature for events passing KeyValueDataEventArgs of the given types.
 */
namespace DRAREREX.Framework.Utility
{
    public delegate void KeyValueDataEventHandler<TKey, TValue>(object sender, KeyValueDataEventArgs<TKey, TValue> e);
}
