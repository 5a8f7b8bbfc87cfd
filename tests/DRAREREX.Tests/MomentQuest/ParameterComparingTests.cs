/*
 * Tests MomentQuest criterion parameters: ToString output stays culture-invariant, and Equals and
 * GetHashCode compare by value, by Enabled and by concrete type. DirectionParameter equality
 * ignores sector order, and ColorRangeParameter equality reads the current range values.
 */
using System.Drawing;
using System.Globalization;
using DRAREREX.Framework.Utility;
using DRAREREX.System.MomentQuest.Model.Criterion.Parameters;
using Xunit;

namespace DRAREREX.Tests.MomentQuest
{
    public class ParameterComparingTests
    {
        [Fact]
        public void ToString_UsesTheInvariantCulture()
        {
            // German formatting uses a comma as the decimal separator, so the dotted output
            // expected below shows invariant formatting.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            var direction = new DirectionParameter { Sectors = new[] { new Pair<float, float>(-22.5f, 22.5f), new Pair<float, float>(90, 180) } };
            var polygon = new PolygonParameter { Vertices = new[] { new PointF(0.5f, 0.25f), new PointF(1, 0) } };

            // Sectors print as (begin,end) joined by " + ". Vertices print with four decimals
            // inside brackets. Enabled defaults to false.
            Assert.Equal("Enabled - False, Direction - (-22.5,22.5) + (90,180)", direction.ToString());
            Assert.Equal("Enabled - False, Vertices - [(0.5000,0.2500), (1.0000,0.0000)]", polygon.ToString());
        }

        [Fact]
        public void Equals_TellsEqualParametersFromDifferentOnes()
        {
            Assert.Equal(new ModelParameter { Model = "X5" }, new ModelParameter { Model = "X5" });
            Assert.Equal(new ModelParameter { Model = "X5" }.GetHashCode(), new ModelParameter { Model = "X5" }.GetHashCode());
            Assert.NotEqual(new ModelParameter { Model = "X5" }, new ModelParameter { Model = "X6" });
            // Enabled is compared. Different parameter types are unequal even with default values,
            // and Equals(null) is false.
            Assert.NotEqual(new ModelParameter(), new ModelParameter { Enabled = true });
            Assert.NotEqual<SerializableParameter>(new ModelParameter(), new LPRParameter());
            Assert.NotEqual<SerializableParameter>(new ColorRangeParameter(), new LPRParameter());
            Assert.False(new FaceParameter().Equals(null));
            Assert.False(new FaceParameter().Equals(new LPRParameter()));

            var polygon = new PolygonParameter { Vertices = new[] { new PointF(1, 2) } };
            Assert.Equal(polygon, new PolygonParameter { Vertices = new[] { new PointF(1, 2) } });
            Assert.NotEqual(polygon, new PolygonParameter { Vertices = new[] { new PointF(2, 1) } });

            var sectors = new[] { new Pair<float, float>(0, 90), new Pair<float, float>(90, 180) };
            var direction = new DirectionParameter { Sectors = sectors };
            var reversed = new DirectionParameter { Sectors = new[] { sectors[1], sectors[0] } };
            // Sector order is ignored by both Equals and GetHashCode.
            Assert.Equal(direction, reversed);
            Assert.Equal(direction.GetHashCode(), reversed.GetHashCode());
            Assert.NotEqual(direction, new DirectionParameter());

            var colour = new ColorRangeParameter();
            var other = new ColorRangeParameter();
            Assert.Equal(colour, other);
            // HueRange is changed in place, and the parameters then differ, so Equals reads the
            // current range values.
            other.HueRange.Begin = 50;
            Assert.NotEqual(colour, other);
        }
    }
}
