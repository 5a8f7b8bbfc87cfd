/*
 * Marker for device nodes that holds a list of visual keys, a drawing mode and a polyline, and
 * saves them through the StreamingInfo pipeline after the inherited equipment-marker data.
 * Property setters compare with the stored value and call OnUpdated(true) only on a real change,
 * while ChangeVisualKeys replaces the keys without that notification. The camera name handed to
 * the base class is always the empty string.
 */
using DRAREREX.BusinessLayer.Contracts.Map;
using DRAREREX.Framework.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace DRAREREX.System.Map
{
  /// <summary>
  /// Marker component for Device nodes
  /// </summary>
  [Serializable]
  public class DeviceNodeMarker : IpDeviceEquipmentMarker, IDeviceNodeMarker, IMarkerWithLine
  {
    public const string COMPONENT_TYPE = "DeviceNode";

    private const string ENTRY_VISUAL_KEYS = "visualKeys";
    private const string ENTRY_DRAWING_MODE = "drawingMode";
    private const string ENTRY_LINE_POINTS = "points";

    private string[] _visualKeys;
    private DeviceNodeDrawingMode _drawingMode;
    private PolylineData _points;

    public IEnumerable<string> VisualKeys
    {
      get { return _visualKeys; }
      set
      {
        // SequenceEqual needs a non-null value, and ToArray stores a copy, so later changes to the
        // caller's sequence do not reach the marker.
        if (!_visualKeys.SequenceEqual(value))
        {
          _visualKeys = value.ToArray();
          OnUpdated(true);
        }
      }
    }

    public void ChangeVisualKeys(IEnumerable<string> keys)
    {
      // Unlike the VisualKeys setter, this neither compares with the old keys nor calls OnUpdated.
      _visualKeys = keys.ToArray();
    }

    public DeviceNodeDrawingMode DrawingMode
    {
      get
      {
        return _drawingMode;
      }

      set
      {
        if (_drawingMode != value)
        {
          _drawingMode = value;
          OnUpdated(true);
        }
      }
    }

    public PolylineData LinePoints
    {
      get
      {
        return _points;
      }

      set
      {
        // When no polyline is stored yet, the null-conditional yields false, so any value, even
        // null, is assigned and reported.
        if (!(_points?.Equals(value) ?? false))
        {
          _points = value;
          OnUpdated(true);
        }
      }
    }

    public DeviceNodeMarker(String componentName, String iconsKey, String linesKey)
      : base(componentName, COMPONENT_TYPE, String.Empty)
    {
      // OfType drops null keys: with iconsKey "icons" and linesKey null, the array is just {
      // "icons" }.
      _visualKeys = new[] { iconsKey, linesKey }.OfType<string>().ToArray();
    }

    protected DeviceNodeMarker(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    protected override void Serialize(StreamingInfo info)
    {
      base.Serialize(info);
      
      // Each Serialize call passes a factory for an empty value as its fallback, here an empty key
      // array and below a polyline with no points.
      info.Serialize(ENTRY_VISUAL_KEYS, ref _visualKeys, () => new string[0]);
      info.Serialize(ENTRY_DRAWING_MODE, ref _drawingMode);
      info.Serialize(ENTRY_LINE_POINTS, ref _points, () => new PolylineData {Points = new Axiom.Math.Vector3[0] });
    }
  }
}
