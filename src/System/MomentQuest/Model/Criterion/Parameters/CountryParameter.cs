/*
 * Holds a country name as a criterion parameter; the Serialize-tagged field carries it through
 * serialization, and assigning an equal string raises no notification.
 */
using System;
using System.Runtime.Serialization;

using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class CountryParameter : SerializableParameter
    {
        #region Constructors

        public CountryParameter()
        {

        }

        public CountryParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        #endregion

        #region Public methods and properties

        public String Country
        {
            get { return _country; }

            set
            {
                // String inequality is ordinal, so a value that differs only in case still counts
                // as a change and notifies.
                if (_country != value)
                {
                    _country = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion

        [Serialize("Country")]
        private String _country = String.Empty;
    }
}
