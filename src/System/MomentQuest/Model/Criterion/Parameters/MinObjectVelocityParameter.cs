/*
 * Uses the same default segment as the maximum velocity parameter, 0.15 long and centered on x
 * 0.5, but at y 0.9 instead of 0.95; the rest comes from BaseObjectVelocityParameter.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class MinObjectVelocityParameter : BaseObjectVelocityParameter
    {
        #region Constructors

        public MinObjectVelocityParameter()
        {
            BeginPoint = new PointF(0.425f, 0.9f);
            EndPoint = new PointF(0.575f, 0.9f);
        }

        public MinObjectVelocityParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {}

        #endregion
    }
}
