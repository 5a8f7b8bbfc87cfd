/*
 * Holds a time span for a criterion; the Serialize-tagged field carries it through serialization,
 * and the setter notifies only on an actual change.
 */
using System;
using System.Runtime.Serialization;

using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class DurationParameter : SerializableParameter
    {
        #region Constructors

        public DurationParameter()
        {
            // A new parameter starts enabled with a one-second span; the deserializing constructor
            // sets neither of these itself.
            Duration = new TimeSpan(0, 0, 1);
            Enabled = true;
        }

        #endregion

        #region Public methods and properties

        public TimeSpan Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                if (_duration != value)
                {
                    _duration = value;
                    OnPropertyChanged(() => Duration);
                }
            }
        }

        public override string ToString()
        {
            return String.Format("Enabled - {0}, Duration - {1}", Enabled, Duration);
        }

        #endregion

        /// <summary>
        /// Protected, so only this type and derived types call this constructor directly.
        /// </summary>
        protected DurationParameter(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        #region Private members

        [Serialize(ENTRY_DURATION)]
        private TimeSpan _duration;
        private const string ENTRY_DURATION = "duration";

        #endregion
    }
}
