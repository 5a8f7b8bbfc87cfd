/*
 * Holds a single ObjectType selection as a criterion parameter; the setter notifies only on a
 * change, and ToString reports the selection together with the Enabled flag.
 */
using System;
using System.Runtime.Serialization;

using DRAREREX.Framework.Utility;

using ObjectType = DRAREREX.Framework.Utility.ObjectType;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class ObjectTypeParameter : SerializableParameter
    {
        #region Constructors

        public ObjectTypeParameter()
        {
            // New parameters select Man; the deserializing constructor assigns nothing itself.
            _objectType = ObjectType.Man;
        }

        public ObjectTypeParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        #region Public methods and properties

        public ObjectType ObjectType
        {
            get
            {
                return _objectType;
            }
            set
            {
                if (_objectType != value)
                {
                    _objectType = value;
                    OnPropertyChanged(() => ObjectType);
                }
            }
        }

        public override string ToString()
        {
            return String.Format("Enabled - {0}, Object type - {1}", Enabled, _objectType);
        }

        #endregion

        #region Private members
        /// <summary>
        /// Stored as an Int32, so the numeric values of the ObjectType members are what persists;
        /// renumbering them changes how stored data reads back.
        /// </summary>
        [Serialize(ENTRY_OBJECT_TYPE, Type = typeof(Int32))]
        private ObjectType _objectType;
        private const string ENTRY_OBJECT_TYPE = "ObjectType";

        #endregion
    }
}
