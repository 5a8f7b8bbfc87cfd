/*
 * Holds an ordered array of Vector3 points with value equality: the same array or two null arrays
 * are equal, while one null array is not. The hash starts at 17 and folds in each point as
 * hash*31+point, wrapping on overflow, and is 0 for a null array.
 */
using System;
using System.Linq;
using Axiom.Math;

namespace DRAREREX.BusinessLayer.Contracts.Map
{
    [Serializable]
    public class PolylineData
    {
        public Vector3[] Points { get; set; }

        /// <summary>
        /// Equal when both hold the same points in the same order.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as PolylineData;
            return other != null
                && (Points == other.Points || (Points != null && other.Points != null && Points.SequenceEqual(other.Points)));
        }

        public override int GetHashCode()
        {
            return Points == null ? 0 : Points.Aggregate(17, (hash, point) => unchecked(hash * 31 + point.GetHashCode()));
        }
    }
}
