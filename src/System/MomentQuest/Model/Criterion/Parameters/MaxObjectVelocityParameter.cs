/*
 * Gives the velocity parameter a default horizontal segment at y 0.95 from x 0.425 to 0.575, 0.15
 * long and centered on x 0.5; the rest comes from BaseObjectVelocityParameter.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class MaxObjectVelocityParameter: BaseObjectVelocityParameter
    {
        #region Constructors

        public MaxObjectVelocityParameter()
        {
            BeginPoint = new PointF(0.425f, 0.95f);
            EndPoint = new PointF(0.575f, 0.95f);
        }

        public MaxObjectVelocityParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        #endregion
    }
}
