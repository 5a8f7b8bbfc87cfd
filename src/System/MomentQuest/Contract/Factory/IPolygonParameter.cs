/*
 * Contract for reading and replacing polygon vertices as a sequence of PointF.
 */
using System.Collections.Generic;
using System.Drawing;

namespace DRAREREX.System.MomentQuest.Contract.Factory
{
    public interface IPolygonParameter
    {
        IEnumerable<PointF> Vertices { get; set; }
    }
}
