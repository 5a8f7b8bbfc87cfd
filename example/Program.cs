// The libraries' short example: builds and edits a map, pins a marker, sets search criteria,
// saves them all with BinaryFormatter to the file named by the first argument and loads them back.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using DRAREREX.BusinessLayer.Contracts.Map;
using DRAREREX.Framework.UI.Utility;
using DRAREREX.Framework.Utility;
using DRAREREX.System.Map;
using DRAREREX.System.MomentQuest.Model.Criterion.Parameters;

// Exactly one argument, the file path, is accepted; any other count prints the usage line to
// standard error and exits with code 1.
if (args.Length != 1)
{
    Console.Error.WriteLine("usage: Example <file>");
    return 1;
}

var map = new Map(Guid.NewGuid()) { Name = "Head office" };
var street = new GeoMap(Guid.NewGuid()) { Name = "Street" };
map.ChildMaps.Add(street);
// The child is registered twice: the GeoMap object goes into ChildMaps and its Id into Children.
map.Children.Add(street.Id);
// Setting the status before the handler is attached keeps this assignment from being printed.
map.EditingStatus = EditingStatus.Unchanged;
map.EditingStatusChanged += (s, e) => Console.WriteLine("editing status: " + map.EditingStatus);
map.Angle = 30;
// Cast<Map> throws InvalidCastException if any level is not a Map.
Console.WriteLine("levels: " + string.Join(", ", map.Levels.Cast<Map>().Select(level => level.Name)));

var marker = new DeviceNodeMarker("Entrance camera", "camera", "fov");
// Pins the marker to the component named Door, on its left edge, at distance 12.
marker.PinnedState = new PinnedState("Door", PinEdge.Left, 12);

SerializableParameter[] parameters =
{
    new DurationParameter { Duration = TimeSpan.FromSeconds(5) },
    new DirectionParameter { Sectors = new[] { new Pair<float, float>(-22.5f, 22.5f) } },
    new PolygonParameter { Vertices = new[] { new PointF(0.1f, 0.1f), new PointF(0.9f, 0.1f), new PointF(0.5f, 0.8f) } },
    new MaxObjectCountParameter { ObjectCount = 5 }
};

var formatter = new BinaryFormatter();
// The three objects are written one after another into one stream, so they must be read back in
// this same order.
using (var file = File.Create(args[0]))
{
    formatter.Serialize(file, map);
    formatter.Serialize(file, marker);
    formatter.Serialize(file, parameters);
}

using (var file = File.OpenRead(args[0]))
{
    var loadedMap = (Map)formatter.Deserialize(file);
    var loadedMarker = (DeviceNodeMarker)formatter.Deserialize(file);
    var restored = (SerializableParameter[])formatter.Deserialize(file);

    // Each comparison calls Equals, so the result depends on how that type defines equality.
    Console.WriteLine("loaded map equals the original: " + loadedMap.Equals(map));
    Console.WriteLine("copy equals the original: " + map.Copy().Equals(map));
    Console.WriteLine("marker pinned to {0} at {1}, title shown: {2}",
        loadedMarker.PinnedState.PinnedTo, loadedMarker.PinnedState.PinnedToEdge, loadedMarker.DisplayTitle);
    foreach (var parameter in restored)
    {
        Console.WriteLine("restored: " + parameter);
    }
}
return 0;
