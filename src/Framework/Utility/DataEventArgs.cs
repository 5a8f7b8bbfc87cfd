/*
 * EventArgs carrying one value of any type, set once at construction.
 */
using System;

namespace DRAREREX.Framework.Utility
{
    public class DataEventArgs<TData> : EventArgs
    {
        public DataEventArgs(TData data)
        {
            Data = data;
        }

        public TData Data { get; }
    }
}
