/*
 * Compares two PointF values by exact float equality of X and Y, with no tolerance.
 */
using System.Drawing;

namespace DRAREREX.Framework.Utility
{
    public static class MathHelper
    {
        public static bool PointEqual(PointF first, PointF second)
        {
            return first.X == second.X && first.Y == second.Y;
        }
    }
}
