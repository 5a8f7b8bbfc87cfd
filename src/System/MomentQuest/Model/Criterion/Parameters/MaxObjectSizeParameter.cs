/*
 * Gives the size parameter a default rectangle from (0.1, 0.1) with width and height 0.8, reaching
 * (0.9, 0.9); all other behavior comes from BaseObjectSizeParameter.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class MaxObjectSizeParameter : BaseObjectSizeParameter
    {
        #region Constructors

        public MaxObjectSizeParameter()
        {
            Rectangle = new RectangleF(0.1f, 0.1f, 0.8f, 0.8f);
        }

        public MaxObjectSizeParameter(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion
    }
}
