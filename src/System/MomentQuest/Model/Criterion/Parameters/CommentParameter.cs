/*
 * Holds a free-text comment as a criterion parameter; the field tagged with Serialize carries it
 * through serialization, and the setter raises a change notification only when the new text
 * differs.
 */
using System;
using System.Runtime.Serialization;

using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class CommentParameter : SerializableParameter
    {
        #region Constructors

        public CommentParameter()
        {

        }

        public CommentParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
        #endregion

        #region Public methods and properties

        public string Comment
        {
            get { return _comment; }

            set
            {
                if (_comment != value)
                {
                    _comment = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        [Serialize("Comment")]
        private string _comment = string.Empty;
    }
}
