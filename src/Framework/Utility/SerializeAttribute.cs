using System;

namespace DRAREREX.Framework.Utility
{
    /// <summary>
    /// Marks a field that is saved under the entry Name. Type, when set, is the type the value is
    /// stored as; MinVersion is the oldest serialization version whose data holds the entry.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeAttribute : Attribute
    {
        public SerializeAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public Type Type { get; set; }

        public int MinVersion { get; set; }
    }
}
