using System;
using System.Runtime.Serialization;

namespace DRAREREX.Framework.Utility
{
    /// <summary>
    /// One save or one load over a SerializationInfo, so that a single method can do both. Without
    /// a default, an absent entry leaves the value as it is on load.
    /// </summary>
    public class StreamingInfo
    {
        /// <summary>
        /// The serialization version of the data; a field, so that it can be passed by ref.
        /// </summary>
        public int Version;

        public StreamingInfo(SerializationInfo info, bool isSaving)
        {
            Info = info;
            IsSaving = isSaving;
        }

        public SerializationInfo Info { get; }

        public bool IsSaving { get; }

        /// <summary>
        /// On load, an absent entry leaves the value as it is.
        /// </summary>
        public void Serialize<T>(string name, ref T value)
        {
            if (IsSaving)
            {
                Info.AddValue<T>(name, value);
            }
            else if (Info.Contains(name))
            {
                value = Info.GetValue<T>(name);
            }
        }

        /// <summary>
        /// On load, an absent entry takes the value that getDefault gives.
        /// </summary>
        public void Serialize<T>(string name, ref T value, Func<T> getDefault)
        {
            if (IsSaving || Info.Contains(name))
            {
                Serialize(name, ref value);
            }
            else
            {
                value = getDefault();
            }
        }

        public void Serialize<T>(string name, ref T value, T defaultValue)
        {
            Serialize(name, ref value, () => defaultValue);
        }

        /// <summary>
        /// Hands the value to a serializer of its own, which returns the value saved or loaded.
        /// </summary>
        public void Serialize<T>(string name, ref T value, Func<StreamingInfo, string, T, T> serializer)
        {
            value = serializer(this, name, value);
        }

        /// <summary>
        /// Saves the value and returns it, or on load returns the stored one.
        /// </summary>
        public T SerializeProperty<T>(string name, T value)
        {
            Serialize(name, ref value);
            return value;
        }
    }
}
