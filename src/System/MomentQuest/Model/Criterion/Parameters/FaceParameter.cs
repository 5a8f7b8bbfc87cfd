/*
 * Holds the settings of a face search criterion, and each property setter notifies only on a real
 * change; the two search auto-properties raise nothing. Only the face string, similarity, face
 * flag and contact duration are tagged for serialization; the id, rectangle, image ratio and
 * search properties are not. The class reports serialization version 1, the same constant that
 * ContactDuration's MinVersion uses.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

using DRAREREX.BusinessLayer.Contracts;
using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class FaceParameter : SerializableParameter
    {
        #region Constructors

        public FaceParameter()
        { }

        public FaceParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        #endregion

        /// <summary>
        /// Plain auto-properties: setting them raises no notification and they are not tagged for
        /// serialization, yet Equals and GetHashCode both use them.
        /// </summary>
        public String SearchFaceRect { get; set; }
        public DateTime SearchFaceTime { get; set; }

        #region Public methods and properties

        public Int32 Similarity
        {
            get
            {
                return _similarity;
            }

            set
            {
                if (_similarity != value)
                {
                    _similarity = value;
                    OnPropertyChanged();
                }
            }
        }

        public String Face
        {
            get
            {
                return _face;
            }

            set
            {
                if (_face != value)
                {
                    _face = value;
                    OnPropertyChanged();
                }
            }
        }

        public Boolean IsFace
        {
            get
            {
                return _isFace;
            }

            set
            {
                if (_isFace != value)
                {
                    _isFace = value;
                    OnPropertyChanged();
                }
            }
        }

        public FaceId FaceID
        {
            get
            {
                return _faceId;
            }

            set
            {
                if (_faceId != value)
                {
                    _faceId = value;
                    OnPropertyChanged();
                }
            }
        }

        public RectangleF Rectangle
        {
            get
            {
                return _rect;
            }

            set
            {
                if (_rect != value)
                {
                    _rect = value;
                    OnPropertyChanged();
                }
            }
        }

        public float ImageRatio
        {
            get
            {
                return _imageRatio;
            }

            set
            {
                // Exact float comparison: any difference, however small, raises a notification.
                if (_imageRatio != value)
                {
                    _imageRatio = value;
                    OnPropertyChanged();
                }
            }
        }

        public TimeSpan ContactDuration
        {
            get
            {
                return _contactDuration;
            }
            set
            {
                if (_contactDuration != value)
                {
                    _contactDuration = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Compares every public property value, including the ones that are not tagged for
        /// serialization.
        /// </summary>
        public override bool Equals(object obj)
        {
            return
                obj is FaceParameter other &&
                other.Face == Face &&
                other.Similarity == Similarity &&
                other.SearchFaceRect == SearchFaceRect &&
                other.SearchFaceTime == SearchFaceTime &&
                other.IsFace == IsFace &&
                other.Rectangle == Rectangle &&
                other.FaceID == FaceID &&
                other.ImageRatio == ImageRatio &&
                other.ContactDuration == ContactDuration;
        }

        /// <summary>
        /// Hashes only the face, similarity and the two search properties; since Equals checks all
        /// of these too, equal objects still get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCodeUtility.GetHashForObjects(_face, _similarity, SearchFaceRect, SearchFaceTime);
        }

        #endregion

        /// <summary>
        /// Returns 1, the same constant that ContactDuration's MinVersion is tied to, so both move
        /// together if the constant changes.
        /// </summary>
        protected override int GetSerializationVersion()
        {
            return SERIALIZATION_VERSION;
        }

        [Serialize("Face")]
        private String _face = String.Empty;
        /// <summary>
        /// A new parameter starts with a similarity of 75 and an empty face string.
        /// </summary>
        [Serialize("Similarity")]
        private Int32 _similarity = 75;
        [Serialize("IsFace")]
        private bool _isFace;
        /// <summary>
        /// Tagged with a minimum version equal to SERIALIZATION_VERSION, unlike the other
        /// serialized fields.
        /// </summary>
        [Serialize("ContactDuration", MinVersion = SERIALIZATION_VERSION)]
        private TimeSpan _contactDuration;

        /// <summary>
        /// These three fields are not tagged with Serialize.
        /// </summary>
        private FaceId _faceId;
        private RectangleF _rect;
        private float _imageRatio;

        private const Int32 SERIALIZATION_VERSION = 1;
    }
}
