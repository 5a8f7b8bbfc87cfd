using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    /// <summary>
    /// The base of every search-criterion parameter. Saves Enabled and every field that carries
    /// [Serialize], on the parameter's type and its base types, under the entry the attribute
    /// names; equal parameters have the same type, Enabled and values of those fields.
    /// </summary>
    [Serializable]
    public abstract class SerializableParameter : ISerializable, INotifyPropertyChanged
    {
        #region Constructors

        protected SerializableParameter()
        {
        }

        /// <summary>
        /// A field whose MinVersion is above the saved version is not read and keeps its default.
        /// </summary>
        protected SerializableParameter(SerializationInfo info, StreamingContext context)
        {
            _enabled = info.GetBoolean(ENTRY_ENABLED);
            var version = info.GetInt32(ENTRY_VERSION);
            foreach (var field in getSerializedFields())
            {
                var attribute = field.GetCustomAttribute<SerializeAttribute>();
                if (version >= attribute.MinVersion)
                {
                    var value = info.GetValue(attribute.Name, attribute.Type ?? field.FieldType);
                    if (attribute.Type != null)
                    {
                        value = field.FieldType.IsEnum ? Enum.ToObject(field.FieldType, value) : Convert.ChangeType(value, field.FieldType);
                    }
                    field.SetValue(this, value);
                }
            }
        }

        #endregion

        #region Public methods and properties

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    OnPropertyChanged();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(ENTRY_ENABLED, _enabled);
            info.AddValue(ENTRY_VERSION, GetSerializationVersion());
            foreach (var field in getSerializedFields())
            {
                var attribute = field.GetCustomAttribute<SerializeAttribute>();
                var value = field.GetValue(this);
                if (attribute.Type != null)
                {
                    value = Convert.ChangeType(value, attribute.Type);
                }
                info.AddValue(attribute.Name, value, attribute.Type ?? field.FieldType);
            }
        }

        public override bool Equals(object obj)
        {
            var other = obj as SerializableParameter;
            return other != null
                && other.GetType() == GetType()
                && other._enabled == _enabled
                && getSerializedFields().All(field => Equals(field.GetValue(this), field.GetValue(other)));
        }

        public override int GetHashCode()
        {
            return HashCodeUtility.GetHashForObjects(
                new object[] { _enabled }.Concat(getSerializedFields().Select(field => field.GetValue(this))).ToArray());
        }

        #endregion

        /// <summary>
        /// The version saved with the data; MinVersion of a field is compared with it on restore.
        /// </summary>
        protected virtual int GetSerializationVersion()
        {
            return 0;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.Call(PropertyChanged, propertyName);
        }

        /// <summary>
        /// Names the member that the expression names, as written: a field gives the field's name.
        /// </summary>
        protected void OnPropertyChanged<T>(Expression<Func<T>> member)
        {
            OnPropertyChanged(((MemberExpression)member.Body).Member.Name);
        }

        #region Private members

        private IEnumerable<FieldInfo> getSerializedFields()
        {
            for (var type = GetType(); type != typeof(SerializableParameter); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsDefined(typeof(SerializeAttribute)))
                    {
                        yield return field;
                    }
                }
            }
        }

        private const string ENTRY_ENABLED = "Enabled";
        private const string ENTRY_VERSION = "SerializationVersion";

        private bool _enabled;

        #endregion
    }
}
