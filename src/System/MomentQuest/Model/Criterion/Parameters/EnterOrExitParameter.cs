/*
 * Holds two independent flags, entering and exiting, as a criterion parameter; both are serialized
 * through Serialize-tagged fields, and each setter notifies only when its own flag changes.
 */
using System;
using System.Runtime.Serialization;

using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class EnterOrExitParameter : SerializableParameter
    {
        #region Constructors

        public EnterOrExitParameter()
        {
            // Defaults select entering only; nothing here stops both flags from being set, or both
            // from being cleared.
            _isEnter = true;
            _isExit = false;
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one assigns no defaults.
        /// </summary>
        public EnterOrExitParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        #endregion

        public bool IsEnter
        {
            get
            {
                return _isEnter;
            }
            set
            {
                if (_isEnter != value)
                {
                    _isEnter = value;
                    OnPropertyChanged(() => IsEnter);
                }
            }
        }

        public bool IsExit
        {
            get
            {
                return _isExit;
            }
            set
            {
                if (_isExit != value)
                {
                    _isExit = value;
                    OnPropertyChanged(() => IsExit);
                }
            }
        }

        public override string ToString()
        {
            return String.Format("Enabled - {0}, IsEnter - {1}, IsExit - {2}", Enabled, _isEnter, _isExit);
        }

        [Serialize(ENTRY_IS_ENTER)]
        private bool _isEnter;
        [Serialize(ENTRY_IS_EXIT)]
        private bool _isExit;

        /// <summary>
        /// Names passed to the Serialize attributes on the two flag fields.
        /// </summary>
        private const string ENTRY_IS_ENTER = "IsEnter";
        private const string ENTRY_IS_EXIT = "IsExit";

    }
}
