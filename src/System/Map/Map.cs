/*
 * Serializable map model holding identity, name, image, markers, geographic view, sharing, metric
 * layout and camera settings, plus child map ids and child map objects that form a level tree.
 * Most setters compare with the current value and, on a change, call SetModified, which moves
 * EditingStatus to Changed and raises EditingStatusChanged only on that transition. Serialize is
 * one routine for both directions: it handles a version entry first and gates later groups of
 * entries on that version, so older data loads with defaults. Copy deep-copies the map and
 * reattaches the image loader, and Levels walks the ChildMaps tree.
 */
using Axiom.Math;
using DRAREREX.BusinessLayer.Contracts;
using DRAREREX.BusinessLayer.Contracts.Map;
using DRAREREX.Framework.UI.Utility;
using DRAREREX.Framework.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace DRAREREX.System.Map
{
  [Serializable]
  public class Map : SerializableObject2, IMap
  {
    /// <summary>
    /// Serialization versions: size, angle, children and camera data are stored only from version
    /// 3, which is the current one.
    /// </summary>
    public const int DEFAULT_SERIALIZATION_VERSION = 2;
    public const int VERSION_COORDINATES_IN_METERS = 3;
    public const int CURRENT_SERIALIZATION_VERSION = VERSION_COORDINATES_IN_METERS;
    public const double DEFAULT_LEVEL_HEIGHT = 6;
    public const double DEFAULT_ICON_SCALE = 1.0;

    private const string ENTRY_ID = "id";
    private const string ENTRY_NAME = "name";
    private const string ENTRY_IMAGE = "image";
    private const string ENTRY_MARKERS = "markers";
    private const string ENTRY_POSITION = "position";
    private const string ENTRY_ZOOM = "zoom";
    private const string ENTRY_PROVIDER = "provider";
    private const string ENTRY_SHARING = "sharing";
    private const string ENTRY_SIZE = "size";
    private const string ENTRY_RELATIVE_POSITION = "relative_position";
    private const string ENTRY_ANGLE = "angle";
    private const string ENTRY_CHILDREN = "children";
    private const string ENTRY_CAMERA_ZOOM = "cameraZoom";
    private const string ENTRY_CAMERA_CENTER = "cameraCenter";
    private const string ENTRY_CAMERA_ORIENTATION = "cameraOrientation";
    private const string ENTRY_SET_INCLINE = "setIncline";
    private const string ENTRY_BASE_POSITION = "base_position";
    private const string ENTRY_ICON_SCALE = "icon_scale";
    private List<IMarker> _markers;
    private EditingStatus _editingStatus;
    private String _currentName;
    private IMapImageResource _imageResource;
    private PointF _position;
    private int _zoom;
    /// <summary>
    /// New maps start with the default provider descriptor's id; a loaded map takes the stored id
    /// from version 1 on.
    /// </summary>
    private Guid _providerId = MapProviderDescriptor.Default.Id;
    private MapSharing _mapSharing;
    private Guid _id;
    private Vector3 _size;
    private Vector3 _relativePosition;
    private double _angle;
    private List<Guid> _childMaps;
    private double _cameraZoom;
    private Vector3 _cameraCenter;
    private Vector3 _cameraOrientation;
    /// <summary>
    /// Defaults to true, matching the fallback value passed when serializing.
    /// </summary>
    private bool _setInclineWithChangeBar = true; 
    /// <summary>
    /// Nullable so that BasePosition can tell "never set" apart and fall back to Position.
    /// </summary>
    private PointF? _basePosition;
    private double _iconScale = DEFAULT_ICON_SCALE;

    public Guid Id
    {
      get
      {
        return _id;
      }
      private set
      {
        _id = value;
      }
    }

    public string Name
    {
      get { return _currentName; }
      set
      {
        if (!Object.Equals(_currentName, value))
        {
          _currentName = value;
          SetModified();
        }
      }
    }

    public IMapImageResource ImageResource
    {
      get { return _imageResource; }
      set
      {
        if (!Object.Equals(_imageResource, value))
        {
          _imageResource = value;
          SetModified();
        }
      }
    }

    public IEnumerable<IMarker> Markers
    {
      get { return _markers; }
    }

    public PointF Position
    {
      get { return _position; }
      set 
      { 
        // Position, Size and Zoom change without calling SetModified, so they do not alter
        // EditingStatus.
        if (_position != value)
        {
          _position = value;
        }
      }
    }

    public PointF BasePosition
    {
      get
      {
        // The first read fixes the base position at the current Position, and later moves do not
        // change it. Example: read while Position is (10,20), then set Position to (30,40);
        // BasePosition stays (10,20).
        if (!_basePosition.HasValue)
          _basePosition = Position;

        return _basePosition.Value;
      }
      set
      {
        _basePosition = value;
      }
    }

    public Vector3 Size
    {
      get { return _size; }
      set
      {
        if (_size != value)
        {
          _size = value;
        }
      }
    }

    public int Zoom
    {
      get { return _zoom; }
      set
      { 
        if (_zoom != value)
        {
          _zoom = value;
        }
      }
    }

    public Guid ProviderId
    {
      get
      {
        return _providerId;
      }
      set
      {
        if (!object.Equals(_providerId, value))
        {
          _providerId = value;
          SetModified();
        }
      }
    }

    /// <summary>
    /// Persisted ids of child maps; ChildMaps holds the map objects that Levels walks and is not
    /// part of Serialize.
    /// </summary>
    public List<Guid> Children // child's id
    {
      get
      {
        return _childMaps;
      }
    }

    public List<IMap> ChildMaps { get; } = new List<IMap>();

    public MapSharing Sharing
    {
      get { return _mapSharing; }
      set
      {
        if (_mapSharing != value)
        {
          _mapSharing = value;
          SetModified();
        }
      }
    }

    public Map(Guid id)
    {
      Id = id;
      _markers = new List<IMarker>();
      _mapSharing = new MapSharing
      {
        Kind = MapSharingKind.Any
      };
      _childMaps = new List<Guid>();
      // A new map starts as Changed; EditingStatusChanged is invoked here before any caller could
      // have subscribed.
      SetModified();
    }

    protected Map(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    protected override void Serialize(StreamingInfo info)
    {
      base.Serialize(info);
      // Set before the version entry is handled: on save this is the number written, and on load
      // the ref overwrites it with the stored number.
      info.Version = CURRENT_SERIALIZATION_VERSION;

      // The entry name comes from the runtime type, so a subclass such as GeoMap has its own key;
      // the lambda reads Map's key as the fallback value.
      info.Serialize(
        GetVersionEntry(GetType()), ref info.Version, 
        () => info.Info.TryGetValue<int>(GetVersionEntry(typeof(Map))));
      info.Serialize(ENTRY_ID, ref _id);
      info.Serialize(ENTRY_NAME, ref _currentName);
      info.Serialize(ENTRY_IMAGE, ref _imageResource);
      info.Serialize(ENTRY_MARKERS, ref _markers, () => new List<IMarker>());

      // Version 0 data has no position, zoom or provider entries, which leaves the field defaults
      // in place.
      if (info.Version > 0)
      {
        info.Serialize(ENTRY_POSITION, ref _position);
        info.Serialize(ENTRY_ZOOM, ref _zoom);
        info.Serialize(ENTRY_PROVIDER, ref _providerId);
      }

      info.Serialize(ENTRY_SHARING, ref _mapSharing, () => new MapSharing { Kind = MapSharingKind.Any });

      // Example: version 2 data skips this block, so children are reset to an empty list, and
      // size, angle and camera fields keep their defaults.
      if (info.Version >= VERSION_COORDINATES_IN_METERS)
      {
        info.Serialize(ENTRY_SIZE, ref _size, V3.Serialize);
        info.Serialize(ENTRY_RELATIVE_POSITION, ref _relativePosition, V3.Serialize);
        info.Serialize(ENTRY_ANGLE, ref _angle);
        info.Serialize(ENTRY_CHILDREN, ref _childMaps, () => new List<Guid>());

        info.Serialize(ENTRY_CAMERA_ZOOM, ref _cameraZoom);
        info.Serialize(ENTRY_CAMERA_CENTER, ref _cameraCenter, V3.Serialize);
        info.Serialize(ENTRY_CAMERA_ORIENTATION, ref _cameraOrientation, V3.Serialize);
        info.Serialize(ENTRY_SET_INCLINE, ref _setInclineWithChangeBar, true);

        // Forces the lazy default, so a map whose base position was never set saves its current
        // Position; the third argument passes Position again as the fallback.
        _basePosition = BasePosition;
        info.Serialize(ENTRY_BASE_POSITION, ref _basePosition, Position);
        info.Serialize(ENTRY_ICON_SCALE, ref _iconScale, DEFAULT_ICON_SCALE);
      }
      else
      {
        // Older versions store no children, so a fresh list replaces whatever the field held.
        _childMaps = new List<Guid>();
      }
    }

    #region ISupportEditingStatus

    public EditingStatus EditingStatus
    {
      get
      {
        return _editingStatus;
      }
      set
      {
        // The event fires only on a transition, so repeated SetModified calls while already
        // Changed raise nothing.
        if (_editingStatus != value)
        {
          _editingStatus = value;
          onEditingStatusChanged();
        }
      }
    }

    public event EventHandler EditingStatusChanged;

    #endregion

    public IMap Copy()
    {
      // After the deep copy, the source's Loader object is assigned to the copy's image resource,
      // so both share the same loader.
      var result = this.DeepCopy();
      if (result.ImageResource != null && ImageResource != null)
      {
        result.ImageResource.Loader = ImageResource.Loader;
      }
      return result;
    }

    public IEnumerable<IMap> Levels
    {
      get
      {
        // Pre-order walk: this map first, then each child's own Levels in list order. Example: A
        // with ChildMaps B (which has child C) and D yields A, B, C, D.
        return Enumerable.Repeat(this, 1).Concat(ChildMaps.SelectMany(map => map.Levels));
      }
    }

    public void ReplaceObsoleteProviderId(Guid newId)
    {
      // Writes the field directly, so unlike the ProviderId setter it leaves EditingStatus
      // unchanged.
      _providerId = newId;
    }

    protected void SetModified()
    {
      // Only ever sets Changed; nothing in this class sets another status.
      EditingStatus = EditingStatus.Changed;
    }

    private void onEditingStatusChanged()
    {
      EditingStatusChanged?.Invoke(this, EventArgs.Empty);
    }

    public Vector3 RelativePosition
    {
      get
      {
        return _relativePosition;
      }
      set
      {
        if (_relativePosition != value)
        {
          _relativePosition = value;
          SetModified();
        }
      }
    }

    public double Angle
    {
      get
      {
        return _angle;
      }
      set
      {
        if (_angle != value)
        {
          _angle = value;
          SetModified();
        }
      }
    }

    public double CameraZoom
    {
      get
      {
        return _cameraZoom;
      }
      set
      {
        if (_cameraZoom != value)
        {
          _cameraZoom = value;
          SetModified();
        }
      }
    }
 
    public Vector3 CameraCenter
    {
      get
      {
        return _cameraCenter;
      }
      set
      {
        if (_cameraCenter != value)
        {
          _cameraCenter = value;
          SetModified();
        }
      }
    }

    public Vector3 CameraOrientation
    {
      get
      {
        return _cameraOrientation;
      }
      set
      {
        if (_cameraOrientation != value)
        {
          _cameraOrientation = value;
          SetModified();
        }
      }
    }

    public bool SetInclineWithChangeBar
    {
      get
      {
        return _setInclineWithChangeBar;
      }
      set
      {
        if (_setInclineWithChangeBar != value)
        {
          _setInclineWithChangeBar = value;
          SetModified();
        }
      }
    }

    public double IconScale
    {
      get
      {
        return _iconScale;
      }
      set
      {
        if (_iconScale != value)
        {
          _iconScale = value;
          SetModified();
        }
      }
    }

    public override bool Equals(object obj)
    {
      var another = obj as Map;
      // Compares identity, name, image, markers, zoom, position and provider, plus child ids.
      // Sharing, size, angle, camera and icon settings are ignored, and Position is compared with
      // MathHelper.PointEqual rather than ==.
      return another != null
        && another.Id == Id
        && Object.Equals(another.Name, Name)
        && Object.Equals(another.ImageResource, ImageResource)
        && CollectionHelper.CollectionEquals(another.Markers, Markers)
        && another.Zoom == Zoom
        && MathHelper.PointEqual(another.Position, Position)
        && another.ProviderId == ProviderId
        && CollectionHelper.CollectionEquals(another._childMaps, _childMaps);
    }

    public override int GetHashCode()
    {
      // Uses Id, Name, ImageResource, Markers, Position, Zoom and ProviderId; child ids are left
      // out.
      return HashCodeUtility.GetHashForObjects(Id, Name, ImageResource, Markers, Position, Zoom, ProviderId);
    }

    private IMapImageResource copyImageResource(IMapImageResource imageResource)
    {
      if (imageResource == null)
        return null;

      return imageResource.DeepCopy();
    }

    private const double START_SCALE = 0.4;
    private const double END_SCALE = 1.0;
    private const int SCALE_STEPS = 4;
  }
}
