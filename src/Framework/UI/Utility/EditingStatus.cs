/*
 * Represents an editing state as one of three ranked values, Unchanged below Changed below
 * Invalid. Statuses from several fields can be combined with Merge or the | operator, and the
 * highest rank wins. Equality and hashing use only the stored byte.
 */
using System;
using DRAREREX.Framework.BaseUtils;

namespace DRAREREX.Framework.UI.Utility
{
    public struct EditingStatus : IEquatable<EditingStatus>
    {
        /// <summary>
        /// default(EditingStatus) carries 0, so an uninitialized status equals Unchanged.
        /// </summary>
        public static readonly EditingStatus Unchanged = new EditingStatus(UNCHANGED);
        public static readonly EditingStatus Changed = new EditingStatus(CHANGED);
        public static readonly EditingStatus Invalid = new EditingStatus(INVALID);

        private const byte UNCHANGED = 0;
        private const byte CHANGED = 1;
        private const byte INVALID = 2;

        private readonly byte _value;

        private EditingStatus(byte value)
        {
            _value = value;
        }

        public EditingStatus Merge(EditingStatus editingStatus)
        {
            // On a tie the argument is returned. For example, Changed.Merge(Invalid) compares 1 >
            // 2, which is false, so the result is Invalid.
            return _value > editingStatus._value ? this : editingStatus;
        }

        public static EditingStatus GetModifiedStatus(bool isModified)
        {
            return isModified ? Changed : Unchanged;
        }

        public bool Equals(EditingStatus editingStatus)
        {
            return _value == editingStatus._value;
        }

        /// <summary>
        /// == and != go through object.Equals, which boxes both operands and ends in the
        /// Equals(object) override below.
        /// </summary>
        public static bool operator !=(EditingStatus first, EditingStatus second)
        {
            return !object.Equals(first, second);
        }

        public static bool operator ==(EditingStatus first, EditingStatus second)
        {
            return object.Equals(first, second);
        }

        public static EditingStatus operator |(EditingStatus first, EditingStatus second)
        {
            return first.Merge(second);
        }

        public override bool Equals(object obj)
        {
            return obj is EditingStatus && Equals((EditingStatus)obj);
        }

        public override int GetHashCode()
        {
            return _value;
        }

        public override string ToString()
        {
            switch (_value)
            {
                case UNCHANGED: return "Unchanged";
                case CHANGED: return "Changed";
                case INVALID: return "Invalid";
                default:
                    Guard.ThrowValueNotSupported(_value, "EditingStatus"); return base.ToString();
            }
        }
    }

}
