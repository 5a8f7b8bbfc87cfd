/*
 * EditingStatus ranks Unchanged, then Changed, then Invalid. Merge and the | operator keep the
 * more severe value, the default value equals Unchanged, and ToString gives the bare name.
 */
using DRAREREX.Framework.UI.Utility;
using Xunit;

namespace DRAREREX.Tests.Framework
{
    public class EditingStatusTests
    {
        [Fact]
        public void MergeKeepsTheMoreSevere_AndPrints()
        {
            Assert.Equal(EditingStatus.Invalid, EditingStatus.Changed.Merge(EditingStatus.Invalid));
            Assert.Equal(EditingStatus.Invalid, EditingStatus.Invalid.Merge(EditingStatus.Unchanged));
            // The | operator gives the same result as Merge.
            Assert.Equal(EditingStatus.Changed, EditingStatus.Unchanged | EditingStatus.Changed);
            Assert.True(default(EditingStatus) == EditingStatus.Unchanged);
            Assert.True(EditingStatus.Changed != EditingStatus.Invalid);
            // Passing true maps to Changed.
            Assert.Equal(EditingStatus.Changed, EditingStatus.GetModifiedStatus(true));
            Assert.Equal("Unchanged Changed Invalid",
                string.Join(" ", EditingStatus.Unchanged, EditingStatus.Changed, EditingStatus.Invalid));
        }
    }
}
