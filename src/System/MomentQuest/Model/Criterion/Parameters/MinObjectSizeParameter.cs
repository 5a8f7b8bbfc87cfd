/*
 * Gives the size parameter a default 0.1 by 0.1 rectangle at (0.45, 0.45), so it is centered on
 * (0.5, 0.5); all other behavior comes from BaseObjectSizeParameter.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class MinObjectSizeParameter : BaseObjectSizeParameter
    {
        #region Constructors

        public MinObjectSizeParameter()
        {
            Rectangle = new RectangleF(0.45f, 0.45f, 0.1f, 0.1f);
        }

        public MinObjectSizeParameter(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion
    }
}
