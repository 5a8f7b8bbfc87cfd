using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace DRAREREX.Framework.Utility
{
    public static class DeepCopyExtensions
    {
        /// <summary>
        /// A copy made by a round trip through BinaryFormatter; what is not serialized is not
        /// copied.
        /// </summary>
        public static T DeepCopy<T>(this T source)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
