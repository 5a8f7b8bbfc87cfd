/*
 * Holds two independent flags, male and female, as a criterion parameter; both are serialized
 * through Serialize-tagged fields under the names Male and Female, and each setter notifies only
 * when its value changes.
 */
using System;
using System.Runtime.Serialization;

using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class GenderParameter : SerializableParameter
    {
        #region Constructors

        public GenderParameter()
        {
            // A new parameter selects male only; the flags are independent, so both or neither may
            // be set.
            _isMale = true;
            _isFemale = false;
        }

        /// <summary>
        /// Assigns no defaults, unlike the parameterless constructor.
        /// </summary>
        public GenderParameter(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion

        public bool IsMale
        {
            get
            {
                return _isMale;
            }

            set
            {
                if (_isMale != value)
                {
                    _isMale = value;
                    OnPropertyChanged(() => IsMale);
                }
            }
        }

        public bool IsFemale
        {
            get
            {
                return _isFemale;
            }

            set
            {
                if (_isFemale != value)
                {
                    _isFemale = value;
                    OnPropertyChanged(() => IsFemale);
                }
            }
        }

        public override string ToString()
        {
            // Example output: Enabled - True, IsMale - True, IsFemale - False.
            return $"Enabled - {Enabled}, IsMale - {IsMale}, IsFemale - {IsFemale}";
        }

        [Serialize(ENTRY_IS_MALE)]
        private bool _isMale;
        [Serialize(ENTRY_IS_FEMALE)]
        private bool _isFemale;

        private const string ENTRY_IS_MALE = "Male";
        private const string ENTRY_IS_FEMALE = "Female";
    }
}
