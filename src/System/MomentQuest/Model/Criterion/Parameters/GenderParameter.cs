using System;
using System.Runtime.Serialization;

using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    /// <summary>
    /// Gender criterion with independent flags; the default is male only.
    /// </summary>
    [Serializable]
    public class GenderParameter : SerializableParameter
    {
        #region Constructors

        public GenderParameter()
        {
            _isMale = true;
            _isFemale = false;
        }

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
                    // The change event is raised with the field name _isMale, not IsMale.
                    OnPropertyChanged(() => _isMale);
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
                    // The change event is raised with the field name _isFemale, not IsFemale.
                    OnPropertyChanged(() => _isFemale);
                }
            }
        }

        public override string ToString()
        {
            return $"Enabled - {Enabled}, IsMale - {IsMale}, IsFemale - {IsFemale}";
        }

        [Serialize("Male")]
        private bool _isMale;
        [Serialize("Female")]
        private bool _isFemale;

        private const string ENTRY_IS_MALE = "Male";
        private const string ENTRY_IS_FEMALE = "Female";
    }
}
