/*
 * Holds the LPR string as a criterion parameter; its Serialize-tagged field carries it through
 * serialization, and the setter notifies only when the string differs.
 */
using System;
using System.Runtime.Serialization;

using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class LPRParameter : SerializableParameter
    {
        #region Constructors

        public LPRParameter()
        {

        }

        public LPRParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        #endregion

        #region Public methods and properties

        public String LPR
        {
            get { return _lpr; }

            set
            {
                if (_lpr != value)
                {
                    _lpr = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion

        /// <summary>
        /// Starts empty, so a new parameter's LPR is not null until null is assigned.
        /// </summary>
        [Serialize("LPR")]
        private String _lpr = String.Empty;
    }
}
