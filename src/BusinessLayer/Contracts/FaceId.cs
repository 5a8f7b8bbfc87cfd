/*
 * Wraps a Guid in a value type whose equality depends on that Guid alone. Both operators and the
 * object overload end in the typed Equals, and GetHashCode returns the Guid's hash, so equal ids
 * hash alike. An object that is not a FaceId, null included, is never equal.
 */
using System;

namespace DRAREREX.BusinessLayer.Contracts
{
    /// <summary>
    /// Identifies a known face.
    /// </summary>
    [Serializable]
    public struct FaceId : IEquatable<FaceId>
    {
        public FaceId(Guid value)
        {
            Value = value;
        }

        public Guid Value { get; }

        public static bool operator ==(FaceId first, FaceId second)
        {
            return first.Equals(second);
        }

        public static bool operator !=(FaceId first, FaceId second)
        {
            return !first.Equals(second);
        }

        public bool Equals(FaceId other)
        {
            return Value == other.Value;
        }

        public override bool Equals(object obj)
        {
            return obj is FaceId && Equals((FaceId)obj);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
    }
}
