/*
 * Search parameter holding two PointF values, a begin and an end. Both fields carry [Serialize],
 * so SerializableParameter's reflection picks them up for save, load, equality and hash with no
 * code here. Each setter raises PropertyChanged, named after the property through
 * CallerMemberName, only when the point actually changes.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    /// <summary>
    /// Object velocity criterion: a segment from BeginPoint to EndPoint in frame coordinates.
    /// </summary>
    [Serializable]
    public abstract class BaseObjectVelocityParameter : SerializableParameter
    {
        #region Constructors

        protected BaseObjectVelocityParameter()
        {
        }

        protected BaseObjectVelocityParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        #region Public methods and properties

        public PointF BeginPoint
        {
            get { return _beginPoint; }
            set
            {
                if (_beginPoint != value)
                {
                    _beginPoint = value;
                    OnPropertyChanged();
                }
            }
        }

        public PointF EndPoint
        {
            get { return _endPoint; }
            set
            {
                if (_endPoint != value)
                {
                    _endPoint = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// These entry names are part of the saved data. The loading constructor reads each entry
        /// with no presence test, so after a rename, older data missing the entry throws
        /// SerializationException.
        /// </summary>
        [Serialize("BeginPoint")]
        private PointF _beginPoint;
        [Serialize("EndPoint")]
        private PointF _endPoint;

        #endregion
    }
}
