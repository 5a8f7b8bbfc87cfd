/*
 * Checks that criterion parameters survive saving and restoring. Most checks copy a parameter with
 * DeepCopy and compare its fields. Others use newInfo to build a SerializationInfo shaped like an
 * older save and pass it to the deserialization constructor. The colour test also checks that
 * restored ranges still raise PropertyChanged and enforce their bounds.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using DRAREREX.BusinessLayer.Contracts;
using DRAREREX.Framework.Utility;
using DRAREREX.System.MomentQuest.Model.Criterion.Parameters;
using Xunit;

namespace DRAREREX.Tests.MomentQuest
{
    public class ParameterSavingTests
    {
        /// <summary>
        /// Adds the Enabled and SerializationVersion entries that every test save needs; callers
        /// then add the type's own fields, and version tells the constructor which of those to
        /// expect.
        /// </summary>
        private static SerializationInfo newInfo<T>(int version)
        {
            var info = new SerializationInfo(typeof(T), new FormatterConverter());
            info.AddValue("Enabled", true);
            info.AddValue("SerializationVersion", version);
            return info;
        }

        [Fact]
        public void PlainFieldsAndInt32StoredEnums_AreRestored()
        {
            var country = new CountryParameter { Country = "NO", Enabled = true };
            var duration = new DurationParameter { Duration = TimeSpan.FromMinutes(2) };
            // Setting EventType to 0 is expected to restore Filter as EventFilter.Initiators.
            var filter = new EventFilterParameter { EventType = 0, InitiatorName = "operator" };

            Assert.Equal(country, country.DeepCopy());
            Assert.Equal("NO", country.DeepCopy().Country);
            Assert.Equal(TimeSpan.FromMinutes(2), duration.DeepCopy().Duration);
            var restored = filter.DeepCopy();
            Assert.Equal(EventFilter.Initiators, restored.Filter);
            Assert.Equal("operator", restored.InitiatorName);

            // Writes the filter out directly to check how it is stored: Filter must be kept as a
            // boxed int, not as the enum.
            var saved = new SerializationInfo(typeof(EventFilterParameter), new FormatterConverter());
            filter.GetObjectData(saved, new StreamingContext());
            Assert.IsType<int>(saved.GetValue("Filter", typeof(object)));
        }

        [Fact]
        public void Face_ReadsContactDurationOnlyFromDataOfItsVersion()
        {
            var face = new FaceParameter { Face = "face-1", Similarity = 60, IsFace = true, ContactDuration = TimeSpan.FromSeconds(3) };
            var restored = face.DeepCopy();
            Assert.Equal(TimeSpan.FromSeconds(3), restored.ContactDuration);
            Assert.Equal(60, restored.Similarity);

            // Version 0 data has no ContactDuration entry, so the restore must skip it and leave
            // TimeSpan.Zero, because asking SerializationInfo for an absent name throws.
            var old = newInfo<FaceParameter>(0);
            old.AddValue("Face", "face-0");
            old.AddValue("Similarity", 80);
            old.AddValue("IsFace", true);
            var fromOld = new FaceParameter(old, new StreamingContext());
            Assert.Equal("face-0", fromOld.Face);
            Assert.Equal(TimeSpan.Zero, fromOld.ContactDuration);
        }

        [Fact]
        public void DirectionSectors_PolygonAndGeometry_AreRestored()
        {
            var direction = new DirectionParameter { Sectors = new[] { new Pair<float, float>(10, 20) } };
            var restoredDirection = direction.DeepCopy();
            // Sectors must come back with its exact array type.
            Assert.IsType<Pair<float, float>[]>(restoredDirection.Sectors);
            Assert.Equal(direction.Sectors, restoredDirection.Sectors);

            var polygon = new PolygonParameter { Vertices = new[] { new PointF(0.1f, 0.2f), new PointF(0.3f, 0.4f) } };
            Assert.Equal(polygon.Vertices, polygon.DeepCopy().Vertices);

            var size = new MaxObjectSizeParameter { Rectangle = new RectangleF(0, 0, 0.5f, 0.5f) };
            Assert.Equal(size.Rectangle, size.DeepCopy().Rectangle);
            var velocity = new MinObjectVelocityParameter { EndPoint = new PointF(0.7f, 0.9f) };
            var restoredVelocity = velocity.DeepCopy();
            // Only EndPoint was set, so the expected BeginPoint of 0.425, 0.9 is the value the
            // type holds on its own, and the copy must keep it.
            Assert.Equal(new PointF(0.425f, 0.9f), restoredVelocity.BeginPoint);
            Assert.Equal(new PointF(0.7f, 0.9f), restoredVelocity.EndPoint);
        }

        [Fact]
        public void ColorRanges_AreMovedToTodaysBounds_OrTakeTheDefaults()
        {
            var colour = new ColorRangeParameter();
            colour.HueRange.End = 200;
            Assert.Equal(colour.HueRange, colour.DeepCopy().HueRange);

            // Hue 50–100 keeps its values while its upper bound grows from 360 to 540. Saturation
            // 0.2–2 does not fit the new 0–1 bounds and is expected back as 0.3–0.5. Brightness
            // already fits and stays unchanged.
            var old = newInfo<ColorRangeParameter>(0);
            old.AddValue("HueRange", new ValueRange<float>(50, 100, 0, 360));
            old.AddValue("SaturationRange", new ValueRange<float>(0.2f, 2, 0, 5));
            old.AddValue("BrightnessRange", new ValueRange<float>(0.1f, 0.9f, 0, 1));
            var restored = new ColorRangeParameter(old, new StreamingContext());

            Assert.True(restored.HueRange == new ValueRange<float>(50, 100, 0, 540));
            Assert.True(restored.SaturationRange == new ValueRange<float>(0.3f, 0.5f, 0, 1));
            Assert.True(restored.BrightnessRange == new ValueRange<float>(0.1f, 0.9f, 0, 1));

            // Each HueRange event adds 1 and any other name adds 100, so a total of 1 means
            // exactly one event, named HueRange.
            var names = 0;
            restored.PropertyChanged += (s, e) => names += e.PropertyName == "HueRange" ? 1 : 100;
            restored.HueRange.Begin = 60;
            Assert.Equal(1, names);
            // 101 is above the range's End of 100, so setting Begin to it must throw.
            Assert.Throws<ArgumentOutOfRangeException>(() => restored.HueRange.Begin = 101);
        }
    }
}
