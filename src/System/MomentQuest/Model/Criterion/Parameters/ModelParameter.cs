/*
 * Holds the Model string as a criterion parameter; its Serialize-tagged field carries it through
 * serialization, and the setter notifies only when the value differs.
 */
using System;
using System.Runtime.Serialization;

using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class ModelParameter : SerializableParameter
    {
        #region Constructors

        public ModelParameter()
        {

        }

        public ModelParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        #endregion

        #region Public methods and properties

        public String Model
        {
            get { return _model; }

            set
            {
                if (_model != value)
                {
                    _model = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion

        /// <summary>
        /// Starts empty rather than null, and the setter's comparison is ordinal.
        /// </summary>
        [Serialize("Model")]
        private String _model = String.Empty;
    }
}
