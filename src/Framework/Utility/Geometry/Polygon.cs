/*
 * Holds a vertex list, stored as passed, whose equality is an in-order comparison by
 * CollectionHelper, so two null lists are equal. The hash from HashCodeUtility sums vertex hashes
 * regardless of order, so equal polygons hash alike, while reordered vertices may hash alike
 * without being equal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DRAREREX.Framework.Utility.Geometry
{
    [Serializable]
    public class Polygon
    {
        public Polygon(List<PointF> vertexes)
        {
            Vertexes = vertexes;
        }

        public List<PointF> Vertexes { get; }

        /// <summary>
        /// Equal when both hold the same vertices in the same order.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as Polygon;
            return other != null && CollectionHelper.CollectionEquals(Vertexes, other.Vertexes);
        }

        public override int GetHashCode()
        {
            return HashCodeUtility.GetHashForObjects(Vertexes);
        }
    }
}
