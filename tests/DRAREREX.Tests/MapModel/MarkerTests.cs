/*
 * Tests the marker model: DeviceNodeMarker raises Updated only when a value really changes,
 * pinning affects title display and events, and each marker kind's state survives DeepCopy. A
 * MacroMarker loaded from data without its show_buttons entry gets the default. The old-data case
 * filters a current SerializationInfo and calls the non-public serialization constructor through
 * reflection.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using Axiom.Math;
using DRAREREX.BusinessLayer.Contracts.Map;
using DRAREREX.Framework.UI.Utility;
using DRAREREX.Framework.Utility;
using DRAREREX.System.Map;
using Xunit;

namespace DRAREREX.Tests.MapModel
{
    public class MarkerTests
    {
        [Fact]
        public void DeviceNodeEdits_RaiseUpdated_OnlyOnARealChange()
        {
            // The null line key is dropped, leaving only "icons".
            var marker = new DeviceNodeMarker("camera 1", "icons", null);
            Assert.Equal(new[] { "icons" }, marker.VisualKeys);
            var updates = 0;
            marker.Updated += (s, e) => updates++;

            // A new array with equal content and the drawing mode already set count as no change:
            // no Updated event, and the status stays Unchanged.
            marker.VisualKeys = new[] { "icons" };
            marker.DrawingMode = DeviceNodeDrawingMode.Icon;
            Assert.Equal(0, updates);
            Assert.Equal(EditingStatus.Unchanged, marker.EditingStatus);

            // Trace: keys, mode and the first LinePoints give three events. The second LinePoints
            // has equal points and gives none, so PolylineData is compared by value.
            // RelativePosition makes four.
            marker.VisualKeys = new[] { "other" };
            marker.DrawingMode = DeviceNodeDrawingMode.Line;
            marker.LinePoints = new PolylineData { Points = new[] { new Vector3(1, 2, 0), new Vector3(3, 4, 0) } };
            marker.LinePoints = new PolylineData { Points = new[] { new Vector3(1, 2, 0), new Vector3(3, 4, 0) } };
            marker.RelativePosition = new Vector3(5, 5, 0);
            Assert.Equal(4, updates);
            Assert.Equal(EditingStatus.Changed, marker.EditingStatus);

            // ChangeVisualKeys changes the keys without raising Updated.
            marker.ChangeVisualKeys(new[] { "silent" });
            Assert.Equal(4, updates);
        }

        [Fact]
        public void Pinning_HidesTheTitle_RaisesPinnedStateChanged_AndMarksModified()
        {
            var marker = new DeviceNodeMarker("camera 1", "icons", "lines");
            var pinnedChanges = 0;
            marker.PinnedStateChanged += (s, e) => pinnedChanges++;
            Assert.False(marker.PinnedState.IsPinned);
            Assert.True(marker.DisplayTitle);

            // Pinning hides the title and marks the marker Changed.
            marker.PinnedState = new PinnedState("door", PinEdge.Left, 5);
            Assert.False(marker.DisplayTitle);
            Assert.Equal(EditingStatus.Changed, marker.EditingStatus);

            // Re-pinning to an equal state raises nothing. Null is stored as PinnedState.Unpinned
            // and shows the title again, so the two counted changes are the pin and the unpin.
            marker.PinnedState = new PinnedState("door", PinEdge.Left, 5);
            marker.PinnedState = null;
            Assert.Equal(PinnedState.Unpinned, marker.PinnedState);
            Assert.True(marker.DisplayTitle);
            Assert.Equal(2, pinnedChanges);
        }

        [Fact]
        public void EachMarkerKind_SavedAndLoaded_KeepsItsState()
        {
            var device = new DeviceNodeMarker("camera 1", "icons", "lines")
            {
                DrawingMode = DeviceNodeDrawingMode.Line,
                LinePoints = new PolylineData { Points = new[] { new Vector3(1, 2, 3) } },
                PinnedState = new PinnedState("door", PinEdge.Bottom, 7) { PinToCameraIndex = 2 }
            };
            var loadedDevice = device.DeepCopy();
            // The copy equals the original although CameraName comes back empty rather than
            // "camera 1", so CameraName is not part of Equals and is not kept by DeepCopy.
            Assert.Equal(device, loadedDevice);
            Assert.Equal(DeviceNodeDrawingMode.Line, loadedDevice.DrawingMode);
            Assert.Equal(device.LinePoints, loadedDevice.LinePoints);
            Assert.Equal(new[] { "icons", "lines" }, loadedDevice.VisualKeys);
            Assert.Equal(2, loadedDevice.PinnedState.PinToCameraIndex);
            // False because the copy is still pinned.
            Assert.False(loadedDevice.DisplayTitle);
            Assert.Equal(string.Empty, loadedDevice.CameraName);

            var macro = new MacroMarker("macro") { ShowButtons = false, DisplayTitle = false };
            var loadedMacro = macro.DeepCopy();
            Assert.Equal(macro, loadedMacro);
            Assert.False(loadedMacro.ShowButtons);
            Assert.Equal(MacroMarker.COMPONENT_TYPE, loadedMacro.ComponentType);

            var immersion = new ImmersionModeMarker("view", new Vector3(1, 1, 2));
            var loadedImmersion = immersion.DeepCopy();
            Assert.Equal(immersion, loadedImmersion);
            Assert.Equal(new Vector3(1, 1, 2), loadedImmersion.RelativePosition);
            // The same name with a different position is unequal, so position is part of
            // ImmersionModeMarker equality.
            Assert.NotEqual<Marker>(immersion, new ImmersionModeMarker("view", Vector3.Zero));
        }

        [Fact]
        public void MacroMarker_SavedWithoutShowButtons_LoadsWithItsButtonsShown()
        {
            var saved = new SerializationInfo(typeof(MacroMarker), new FormatterConverter());
            new MacroMarker("macro") { ShowButtons = false }.GetObjectData(saved, new StreamingContext());
            var old = new SerializationInfo(typeof(MacroMarker), new FormatterConverter());
            foreach (SerializationEntry entry in saved)
            {
                // Leaves out only show_buttons, so the loaded marker must fall back to showing its
                // buttons although false was saved.
                if (entry.Name != "show_buttons")
                    old.AddValue(entry.Name, entry.Value, entry.ObjectType);
            }

            var loaded = (MacroMarker)Activator.CreateInstance(typeof(MacroMarker), BindingFlags.Instance | BindingFlags.NonPublic,
                null, new object[] { old, new StreamingContext() }, null);

            Assert.True(loaded.ShowButtons);
            Assert.Equal("macro", loaded.ComponentName);
        }
    }
}
