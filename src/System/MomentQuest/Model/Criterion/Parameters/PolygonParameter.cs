/*
 * Holds a polygon criterion as a vertex list inside a Polygon object and implements
 * IPolygonParameter. The Polygon field is readonly and never replaced, and Vertices returns that
 * polygon's own vertex collection. The setter rewrites the collection in place and notifies only
 * when the new sequence differs. The polygon is serialized under the polygon entry, and ToString
 * prints each vertex with four decimals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

using DRAREREX.Framework.Utility;
using DRAREREX.Framework.Utility.Geometry;
using DRAREREX.System.MomentQuest.Contract.Factory;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class PolygonParameter : SerializableParameter, IPolygonParameter
    {
        #region Constructors

        public PolygonParameter()
        {
            _polygon = new Polygon(new List<PointF>());
        }

        protected PolygonParameter(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }

        #endregion

        #region IPolygonParameter

        public IEnumerable<PointF> Vertices
        {
            get { return _polygon.Vertexes; }
            set
            {
                // SequenceEqual compares vertices pairwise in order, so the same points in another
                // order count as a change; a null value throws ArgumentNullException.
                if (!_polygon.Vertexes.SequenceEqual(value))
                {
                    // Clearing and then adding keeps the list reference any holder of Vertices
                    // already has; value is read first, as it may be derived from that list.
                    value = value.ToList();
                    _polygon.Vertexes.Clear();
                    _polygon.Vertexes.AddRange(value);

                    OnPropertyChanged(() => Vertices);
                }
            }
        }

        #endregion

        public override string ToString()
        {
            // Each coordinate uses four decimals in the invariant culture, so a vertex at (0.5,
            // 0.25) prints as (0.5000,0.2500).
            var elements = Vertices.Select(vertex =>
                String.Format("({0},{1})", vertex.X.ToString("f4", CultureInfo.InvariantCulture),
                    vertex.Y.ToString("f4", CultureInfo.InvariantCulture)))
                .ToArray();
            return String.Format("Enabled - {0}, Vertices - [{1}]", Enabled, string.Join(", ", elements));
        }

        #region Private members

        [Serialize(ENTRY_POLYGON)]
        private readonly Polygon _polygon;

        private const string ENTRY_POLYGON = "polygon";

        #endregion
    }
}
