/*
 * Describes a color criterion as three float ranges for hue, saturation and brightness, each
 * created with fixed allowed bounds. Both constructors first install the defaults and only then
 * attach change handlers, so the handlers are bound to the range objects the instance actually
 * keeps. On deserialization each stored range is checked against the default's allowed bounds, and
 * it is rebuilt or replaced when they differ. A change inside any range is passed on as a property
 * change named after that range's property.
 */
using System;
using System.Runtime.Serialization;

using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class ColorRangeParameter : SerializableParameter
    {
        #region Constructors
        public ColorRangeParameter()
        {
            setDefaultValues();

            subscribeToEvents();
        }

        public ColorRangeParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Defaults come first because correctRange uses each of them as the reference for
            // allowed bounds when checking the stored range.
            setDefaultValues();

            _hueRange = correctRange((ValueRange<float>)info.GetValue(ENTRY_HUE_RANGE, typeof(ValueRange<float>)), _hueRange, "hue");
            _saturationRange = correctRange((ValueRange<float>)info.GetValue(ENTRY_SATURATION_RANGE, typeof(ValueRange<float>)), _saturationRange, "saturation");
            _brightnessRange = correctRange((ValueRange<float>)info.GetValue(ENTRY_BRIGHTNESS_RANGE, typeof(ValueRange<float>)), _brightnessRange, "brightness");

            // Subscribing last attaches the handlers to the ranges read from the stream;
            // subscribing before the reassignments above would leave them on the discarded default
            // objects.
            subscribeToEvents();
        }

        #endregion

        #region Public methods and properties

        /// <summary>
        /// The ranges have no setters, so callers change them through the range objects themselves,
        /// whose ValueChanged events surface as notifications for these properties.
        /// </summary>
        public ValueRange<float> HueRange
        {
            get { return _hueRange; }
        }

        public ValueRange<float> SaturationRange
        {
            get { return _saturationRange; }
        }

        public ValueRange<float> BrightnessRange
        {
            get { return _brightnessRange; }
        }

        /// <summary>
        /// Writes the three ranges under their entry names after the base data; the deserializing
        /// constructor reads the same names back.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(ENTRY_HUE_RANGE, _hueRange);
            info.AddValue(ENTRY_SATURATION_RANGE, _saturationRange);
            info.AddValue(ENTRY_BRIGHTNESS_RANGE, _brightnessRange);
        }

        public override string ToString()
        {
            return string.Format("[ColorRange] Hue - {0}..{1}, Saturation - {2}..{3}, Brightness - {4}..{5}",
                HueRange.Begin, HueRange.End, SaturationRange.Begin, SaturationRange.End, BrightnessRange.Begin, BrightnessRange.End);
        }

        public override bool Equals(object obj)
        {
            ColorRangeParameter other = obj as ColorRangeParameter;
            return base.Equals(obj)
                && other.HueRange == HueRange
                && other.SaturationRange == SaturationRange
                && other.BrightnessRange == BrightnessRange;
        }

        public override int GetHashCode()
        {
            return HashCodeUtility.GetHashForObjects(base.GetHashCode(), HueRange, SaturationRange, BrightnessRange);
        }

        #endregion

        #region Private members

        private void setDefaultValues()
        {
            // Hue defaults to 45..120 within 0..MAX_HUE, saturation to 0.3..0.5, and brightness to
            // the full 0..1.
            _hueRange = new ValueRange<float>(45, 120, MIN_HUE, MAX_HUE);
            _saturationRange = new ValueRange<float>(0.3f, 0.5f, MIN_SAT, MAX_SAT);
            _brightnessRange = new ValueRange<float>(0.0f, 1.0f, MIN_VAL, MAX_VAL);
        }

        private void subscribeToEvents()
        {
            _hueRange.ValueChanged += hueRange_ValueChanged;
            _saturationRange.ValueChanged += saturationRange_ValueChanged;
            _brightnessRange.ValueChanged += brightnessRange_ValueChanged;
        }

        /// <summary>
        /// Keeps givenRange when its allowed bounds equal the reference's. Otherwise it builds a
        /// new range with the given Begin and End but the reference bounds; if that construction
        /// throws, the reference range itself is returned and the stored values are dropped. The
        /// warning is logged in both of those cases. Example: a stored hue range 30..90 with bounds
        /// 0..360 becomes 30..90 with bounds 0..MAX_HUE.
        /// </summary>
        private static ValueRange<float> correctRange(ValueRange<float> givenRange, ValueRange<float> etalonRange, string description)
        {
            if (givenRange.MinAllowedValue != etalonRange.MinAllowedValue || givenRange.MaxAllowedValue != etalonRange.MaxAllowedValue)
            {
                try
                {
                    Log.Warn("Value range for " + description + " was corrected.");
                    return new ValueRange<float>(givenRange.Begin, givenRange.End, etalonRange.MinAllowedValue, etalonRange.MaxAllowedValue);
                }
                catch (Exception)
                {
                    return etalonRange;
                }
            }
            return givenRange;
        }

        /// <summary>
        /// Each handler raises the notification for the property holding the range that fired, so
        /// listeners see HueRange, SaturationRange or BrightnessRange change even though the
        /// reference stays the same.
        /// </summary>
        private void hueRange_ValueChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => HueRange);
        }

        private void saturationRange_ValueChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => SaturationRange);
        }

        private void brightnessRange_ValueChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => BrightnessRange);
        }

        private ValueRange<float> _hueRange;
        private ValueRange<float> _saturationRange;
        private ValueRange<float> _brightnessRange;

        /// <summary>
        /// These entry names must stay in step between GetObjectData and the deserializing
        /// constructor.
        /// </summary>
        private const string ENTRY_HUE_RANGE = "HueRange";
        private const string ENTRY_SATURATION_RANGE = "SaturationRange";
        private const string ENTRY_BRIGHTNESS_RANGE = "BrightnessRange";

        private const float MAX_HUE = 540.0f;
        private const float MIN_HUE = 0.0f;
        private const float MAX_SAT = 1.0f;
        private const float MIN_SAT = 0.0f;
        private const float MAX_VAL = 1.0f;
        private const float MIN_VAL = 0.0f;

        #endregion
    }
}
