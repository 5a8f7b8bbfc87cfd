// Stand-in for the Axiom 3D engine's Axiom.Math.Vector3, which no registry serves: only the
// members that the map model calls.
using System;

namespace Axiom.Math
{
    [Serializable]
    public struct Vector3 : IEquatable<Vector3>
    {
        public static readonly Vector3 Zero = new Vector3(0, 0, 0);

        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static bool operator ==(Vector3 first, Vector3 second)
        {
            return first.Equals(second);
        }

        public static bool operator !=(Vector3 first, Vector3 second)
        {
            return !first.Equals(second);
        }

        public bool Equals(Vector3 other)
        {
            return X == other.X && Y == other.Y && Z == other.Z;
        }

        public override bool Equals(object obj)
        {
            return obj is Vector3 && Equals((Vector3)obj);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(X, Y, Z);
        }
    }
}
