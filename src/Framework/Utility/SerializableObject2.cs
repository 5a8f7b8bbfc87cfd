using System;
using System.Runtime.Serialization;

namespace DRAREREX.Framework.Utility
{
    /// <summary>
    /// Saves and loads through one Serialize method, which StreamingInfo tells which of the two it
    /// does.
    /// </summary>
    [Serializable]
    public abstract class SerializableObject2 : ISerializable
    {
        protected SerializableObject2()
        {
        }

        protected SerializableObject2(SerializationInfo info, StreamingContext context)
        {
            Serialize(new StreamingInfo(info, false));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Serialize(new StreamingInfo(info, true));
        }

        protected virtual void Serialize(StreamingInfo info)
        {
        }

        /// <summary>
        /// The entry that holds the serialization version of the given type.
        /// </summary>
        protected static string GetVersionEntry(Type type)
        {
            return type.Name + ".version";
        }
    }
}
