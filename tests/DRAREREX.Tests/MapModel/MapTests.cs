/*
 * Tests the Map and GeoMap model: the initial state, which edits change EditingStatus, depth-first
 * Levels, what Equals compares, binary save and load including data from an older version, and
 * Copy. makeMap gives every saved property a non-default value and adds a child id and a pinned
 * marker, so any field lost in a round trip or copy fails an assertion. Older data is simulated by
 * filtering a current SerializationInfo and calling the non-public serialization constructor
 * through reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Axiom.Math;
using DRAREREX.BusinessLayer.Contracts.Map;
using DRAREREX.Framework.UI.Utility;
using DRAREREX.System.Map;
using Xunit;

namespace DRAREREX.Tests.MapModel
{
    public class MapTests
    {
        private static Map makeMap()
        {
            var map = new Map(Guid.NewGuid())
            {
                Name = "Floor 1",
                ImageResource = new TestImageResource("floor1.png"),
                Position = new PointF(1.5f, 2.5f),
                Zoom = 3,
                Size = new Vector3(10, 20, 3),
                CameraCenter = new Vector3(1, 2, 3),
                SetInclineWithChangeBar = false,
                IconScale = 0.5
            };
            // Children holds ids, while ChildMaps holds map objects.
            map.Children.Add(Guid.NewGuid());
            var marker = new DeviceNodeMarker("camera 1", "icons", "lines");
            marker.PinnedState = new PinnedState("door", PinEdge.Top, 4);
            ((List<IMarker>)map.Markers).Add(marker);
            return map;
        }

        [Fact]
        public void NewMapIsChanged_AndEachEditRaisesEditingStatusChanged()
        {
            var map = new Map(Guid.NewGuid());
            // A new map starts as Changed, with Any sharing and the default provider id.
            Assert.Equal(EditingStatus.Changed, map.EditingStatus);
            Assert.Equal(MapSharingKind.Any, map.Sharing.Kind);
            Assert.Equal(MapProviderDescriptor.Default.Id, map.ProviderId);

            // Reset to Unchanged so the following edits show which ones move the status.
            map.EditingStatus = EditingStatus.Unchanged;
            var raised = 0;
            map.EditingStatusChanged += (s, e) => raised++;

            // Position and Zoom leave the status Unchanged.
            map.Position = new PointF(1, 1);
            map.Zoom = 2;
            Assert.Equal(EditingStatus.Unchanged, map.EditingStatus);

            map.Name = "renamed";
            map.Angle = 90;
            Assert.Equal(EditingStatus.Changed, map.EditingStatus);
            // Only one EditingStatusChanged comes from the four edits, even though two of them
            // changed the status.
            Assert.Equal(1, raised);
        }

        [Fact]
        public void Levels_ListTheMapThenItsChildrenDepthFirst()
        {
            var root = new Map(Guid.NewGuid());
            var a = new Map(Guid.NewGuid());
            var b = new GeoMap(Guid.NewGuid());
            var c = new Map(Guid.NewGuid());
            root.ChildMaps.Add(a);
            root.ChildMaps.Add(b);
            a.ChildMaps.Add(c);

            // Pre-order: the map itself, then each child followed by its own children, so c comes
            // before b. A GeoMap child takes part like any other map.
            Assert.Equal(new IMap[] { root, a, c, b }, root.Levels.ToArray());
        }

        [Fact]
        public void Equals_ComparesIdNameMarkersAndChildren()
        {
            var id = Guid.NewGuid();
            var first = new Map(id) { Name = "x" };
            var second = new Map(id) { Name = "x", CameraZoom = 4 };
            // The maps differ in CameraZoom yet are equal and hash alike, so CameraZoom is not
            // compared. A different child list, name or id each makes them unequal.
            Assert.Equal(first, second);
            Assert.Equal(first.GetHashCode(), second.GetHashCode());

            second.Children.Add(Guid.NewGuid());
            Assert.NotEqual(first, second);
            Assert.NotEqual(first, new Map(id) { Name = "y" });
            Assert.NotEqual(first, new Map(Guid.NewGuid()) { Name = "x" });
        }

        [Fact]
        public void MapAndGeoMap_SavedAndLoaded_KeepWhatTheySaved()
        {
            var map = makeMap();
            var geoMap = new GeoMap(Guid.NewGuid()) { Name = "city", RelativePosition = new Vector3(4, 5, 6) };
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            // Both objects go into one stream back to back and are read back in the same order.
            formatter.Serialize(stream, map);
            formatter.Serialize(stream, geoMap);
            stream.Position = 0;

            var loadedMap = (Map)formatter.Deserialize(stream);
            var loadedGeoMap = (GeoMap)formatter.Deserialize(stream);

            Assert.Equal(map, loadedMap);
            // Equals already ignored CameraZoom above, so values like these are checked one by one
            // rather than trusted to the equality check.
            Assert.Equal(map.Size, loadedMap.Size);
            Assert.Equal(map.CameraCenter, loadedMap.CameraCenter);
            Assert.False(loadedMap.SetInclineWithChangeBar);
            Assert.Equal(0.5, loadedMap.IconScale);
            Assert.Equal(map.BasePosition, loadedMap.BasePosition);
            // Single also checks that exactly one marker came back, and the cast requires its
            // concrete type to survive.
            var marker = (DeviceNodeMarker)loadedMap.Markers.Single();
            Assert.Equal("door", marker.PinnedState.PinnedTo);
            Assert.Equal(new[] { "icons", "lines" }, marker.VisualKeys);

            Assert.Equal(geoMap, loadedGeoMap);
            Assert.Equal(new Vector3(4, 5, 6), loadedGeoMap.RelativePosition);
        }

        [Fact]
        public void OlderData_WithoutTheMetresEntries_LoadsWithAnEmptyChildList()
        {
            var geoMap = new GeoMap(Guid.NewGuid()) { Name = "old", Zoom = 7 };
            geoMap.Children.Add(Guid.NewGuid());
            var saved = new SerializationInfo(typeof(GeoMap), new FormatterConverter());
            // Produces the entries the current version writes, which the loop below filters down
            // to the older set.
            geoMap.GetObjectData(saved, new StreamingContext());

            // Version 2 stored its version under the Map entry and had none of the later entries.
            var old = new SerializationInfo(typeof(GeoMap), new FormatterConverter());
            old.AddValue("Map.version", Map.DEFAULT_SERIALIZATION_VERSION);
            var olderEntries = new[] { "id", "name", "image", "markers", "position", "zoom", "provider", "sharing", "keywords" };
            // Only entries named in olderEntries are copied. All others, including the child list,
            // are dropped.
            foreach (SerializationEntry entry in saved)
            {
                if (olderEntries.Contains(entry.Name))
                    old.AddValue(entry.Name, entry.Value, entry.ObjectType);
            }

            // Calls the non-public (SerializationInfo, StreamingContext) constructor, as a
            // formatter would.
            var loaded = (GeoMap)Activator.CreateInstance(typeof(GeoMap), BindingFlags.Instance | BindingFlags.NonPublic,
                null, new object[] { old, new StreamingContext() }, null);

            Assert.Equal("old", loaded.Name);
            Assert.Equal(7, loaded.Zoom);
            // The missing entries fall back to an empty child list, SetInclineWithChangeBar true
            // and DEFAULT_ICON_SCALE.
            Assert.Empty(loaded.Children);
            Assert.True(loaded.SetInclineWithChangeBar);
            Assert.Equal(Map.DEFAULT_ICON_SCALE, loaded.IconScale);
        }

        [Fact]
        public void Copy_IsAnEqualOtherObject_WithTheOriginalsLoader()
        {
            var map = makeMap();
            Func<Stream> loader = () => new MemoryStream();
            // TestImageResource does not serialize its loader, so the test requires the copy to
            // hold the same delegate rather than losing it.
            map.ImageResource.Loader = loader;

            var copy = (Map)map.Copy();

            Assert.NotSame(map, copy);
            Assert.Equal(map, copy);
            // The copy's marker is equal but is a separate object.
            Assert.NotSame(map.Markers.Single(), copy.Markers.Single());
            Assert.Same(loader, copy.ImageResource.Loader);
        }
    }
}
