/*
 * Wraps an optional override. UseDefaultValue defers to whatever default the caller passes to
 * WhereDefaultValue, while WithCustomValue always returns its own value, even null.
 */
namespace DRAREREX.Framework.UI.OEM
{
    public class OemValue<T>
    {
        private T _customValue;
        private bool _isDefault;

        /// <summary>
        /// Builds a new instance on every read.
        /// </summary>
        public static OemValue<T> UseDefaultValue
        {
            get
            {
                return new OemValue<T>(true, default(T));
            }
        }

        public static OemValue<T> WithCustomValue(T customValue)
        {
            return new OemValue<T>(false, customValue);
        }

        private OemValue(bool isDefault, T customValue)
        {
            _isDefault = isDefault;
            _customValue = customValue;
        }

        public T WhereDefaultValue(T defaultValue)
        {
            return _isDefault ? defaultValue : _customValue;
        }
    }
}
