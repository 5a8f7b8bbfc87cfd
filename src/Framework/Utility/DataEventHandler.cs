/*
 * Handler signature for events whose arguments are DataEventArgs of one type.
 */
namespace DRAREREX.Framework.Utility
{
    public delegate void DataEventHandler<TData>(object sender, DataEventArgs<TData> e);
}
