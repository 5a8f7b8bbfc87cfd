/*
 * Holds a line criterion as two points plus a LineDirection, all three serialized through
 * Serialize-tagged fields. The individual setters notify per property on a change.
 * SetPointsWithoutNotification updates both points silently, and SetPointsWithDirection updates
 * all three fields before announcing each one.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;

using DRAREREX.BusinessLayer.Contracts.LogicalObjects;
using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class LineParameter : SerializableParameter
    {
        #region Constructors
        public LineParameter()
        {

        }

        public LineParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
        #endregion

        #region Public methods and properties

        public PointF FirstPoint
        {
            get { return _firstPoint; }

            set
            {
                // PointF equality is exact on both coordinates, so any float difference counts as
                // a change.
                if (_firstPoint != value)
                {
                    _firstPoint = value;
                    OnPropertyChanged(() => FirstPoint);
                }
            }
        }

        public PointF SecondPoint
        {
            get { return _secondPoint; }

            set
            {
                if (_secondPoint != value)
                {
                    _secondPoint = value;
                    OnPropertyChanged(() => SecondPoint);
                }
            }
        }

        /// <summary>
        /// Writes both points with no change notification and no equality check; listeners learn of
        /// the change only from a later notification.
        /// </summary>
        public void SetPointsWithoutNotification(PointF firstPoint, PointF secondPoint)
        {
            _firstPoint = firstPoint;
            _secondPoint = secondPoint;
        }

        /// <summary>
        /// Assigns all three fields before raising anything, so a handler for FirstPoint already
        /// sees the new SecondPoint and direction. The three notifications are raised even when the
        /// values are unchanged.
        /// </summary>
        public void SetPointsWithDirection(PointF firstPoint, PointF secondPoint, LineDirection direction)
        {
            _firstPoint = firstPoint;
            _secondPoint = secondPoint;
            _lineDirection = direction;
            OnPropertyChanged(() => FirstPoint);
            OnPropertyChanged(() => SecondPoint);
            OnPropertyChanged(() => LineDirection);
        }

        public LineDirection LineDirection
        {
            get
            {
                return _lineDirection;
            }
            set
            {
                if (_lineDirection != value)
                {
                    _lineDirection = value;
                    OnPropertyChanged(() => LineDirection);
                }
            }
        }
        #endregion

        #region Private members

        [Serialize(ENTRY_FIRST_POINT)]
        private PointF _firstPoint;
        [Serialize(ENTRY_SECOND_POINT)]
        private PointF _secondPoint;
        [Serialize(ENTRY_DIRECTION)]
        private LineDirection _lineDirection;

        private const string ENTRY_FIRST_POINT = "FirstPoint";
        private const string ENTRY_SECOND_POINT = "SecondPoint";
        private const string ENTRY_DIRECTION = "Direction";
        #endregion
    }
}
