/*
 * Holds an upper limit on the number of objects as a criterion parameter, serialized through a
 * Serialize-tagged field under object_count; the setter notifies only on a change.
 */
using System;
using System.Runtime.Serialization;

using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class MaxObjectCountParameter : SerializableParameter
    {
        #region Constructors

        public MaxObjectCountParameter()
        {
            // A new parameter is enabled with a limit of 3; the field is written directly, so
            // construction raises no notification for ObjectCount.
            _objectCount = 3;
            Enabled = true;
        }

        protected MaxObjectCountParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        #endregion

        #region Public methods and properties

        /// <summary>
        /// Unsigned, so a negative count cannot be stored; zero is allowed.
        /// </summary>
        public uint ObjectCount
        {
            get
            {
                return _objectCount;
            }
            set
            {
                if (_objectCount != value)
                {
                    _objectCount = value;
                    OnPropertyChanged(() => ObjectCount);
                }
            }
        }

        public override string ToString()
        {
            return String.Format("Enabled - {0}, Count of objects - {1}", Enabled, ObjectCount);
        }
        #endregion

        #region Private members

        [Serialize(ENTRY_OBJECT_COUNT)]
        private uint _objectCount;
        private const string ENTRY_OBJECT_COUNT = "object_count";

        #endregion
    }
}
