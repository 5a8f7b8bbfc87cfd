/*
 * String2ColorConvertor.ToColor reads a case-sensitive known colour name, three (RGB) or four
 * (ARGB) comma-separated components in the range 0 to 255, or eight hex digits read as AARRGGBB.
 * Any other input gives Color.Empty. The other tests pin the exact OemUiTuning colours and show
 * how OemValue tells "no override" apart from an override to a default-looking value.
 */
using System.Drawing;
using DRAREREX.Framework.UI.OEM;
using Xunit;

namespace DRAREREX.Tests.Framework
{
    public class OemTests
    {
        [Fact]
        public void ToColor_ReadsEachForm_AndGivesEmptyForAnythingElse()
        {
            Assert.Equal(Color.FromKnownColor(KnownColor.DarkGray), String2ColorConvertor.ToColor("DarkGray"));
            Assert.Equal(Color.FromArgb(150, 138, 213), String2ColorConvertor.ToColor("150,138,213"));
            // With four numbers the first is alpha, so this gives A=181, R=253, G=184, B=50.
            Assert.Equal(Color.FromArgb(181, 253, 184, 50), String2ColorConvertor.ToColor("181,253,184,50"));
            // Read as AARRGGBB: alpha 0xB3, red 0x00, green 0x80, blue 0x00.
            Assert.Equal(Color.FromArgb(unchecked((int)0xB3008000)), String2ColorConvertor.ToColor("B3008000"));

            // The name lookup is case-sensitive, so "darkgray" is rejected. Two components, a
            // component above 255, and an empty string are rejected too.
            Assert.Equal(Color.Empty, String2ColorConvertor.ToColor("darkgray"));
            Assert.Equal(Color.Empty, String2ColorConvertor.ToColor("1,2"));
            Assert.Equal(Color.Empty, String2ColorConvertor.ToColor("300,0,0"));
            Assert.Equal(Color.Empty, String2ColorConvertor.ToColor(""));
        }

        [Fact]
        public void Tuning_DerivesGradientEnds_AndListsHiddenFormats()
        {
            var from = OemUiTuning.ButtonEnabledColorFrom;
            Assert.Equal(new[] { 255, 245, 245, 245 }, new int[] { from.A, from.R, from.G, from.B });
            var to = OemUiTuning.ButtonDisabledColorTo;
            // Only RGB is checked here, so the alpha of ButtonDisabledColorTo is left free.
            Assert.Equal(new[] { 180, 168, 243 }, new int[] { to.R, to.G, to.B });
            Assert.Equal(Color.FromArgb(unchecked((int)0xB3FF0000)), OemUiTuning.AlertBorderColor);
            // The list holds one empty string, not zero entries.
            Assert.Equal(new[] { "" }, OemUiTuning.HiddenExportFormats);
        }

        [Fact]
        public void OemValue_TellsNoOverrideFromCustomDefault()
        {
            // UseDefaultValue gives the caller's default. WithCustomValue gives its own value even
            // when that is 0 or null, so an override to such a value is not taken as "no
            // override".
            Assert.Equal(7, OemValue<int>.UseDefaultValue.WhereDefaultValue(7));
            Assert.Equal(0, OemValue<int>.WithCustomValue(0).WhereDefaultValue(7));
            Assert.Null(OemValue<string>.WithCustomValue(null).WhereDefaultValue("x"));
        }
    }
}
