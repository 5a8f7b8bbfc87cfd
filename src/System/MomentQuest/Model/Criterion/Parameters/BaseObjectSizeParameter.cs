/*
 * Search parameter holding one RectangleF. The [Serialize] tag on its field is what brings it into
 * SerializableParameter's save, load, equality and hash, under the entry Rectangle; without the
 * tag it would drop out of all four. The setter raises PropertyChanged named Rectangle only when
 * the value differs, and all reading on load happens in the base constructor.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    /// <summary>
    /// Object size criterion: a rectangle in frame coordinates, from 0 to 1 on each axis.
    /// </summary>
    [Serializable]
    public abstract class BaseObjectSizeParameter : SerializableParameter
    {
        #region Constructors

        protected BaseObjectSizeParameter()
        {
        }

        protected BaseObjectSizeParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        #region Public methods and properties

        public RectangleF Rectangle
        {
            get { return _rectangle; }
            set
            {
                if (_rectangle != value)
                {
                    _rectangle = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion

        #region Private members

        [Serialize("Rectangle")]
        private RectangleF _rectangle;

        #endregion
    }
}
