/*
 * Base for equipment markers that carry a camera name and a pin state. On save the pin state is
 * written field by field as four separate entries, and on load it is rebuilt into a new
 * PinnedState. Both loading and the PinnedState setter hide the title while the marker is pinned.
 * Equality and hashing add the camera name, compared case-insensitively, and the pin state to the
 * inherited marker identity.
 */
using Axiom.Math;
using DRAREREX.BusinessLayer.Contracts.Map;
using DRAREREX.Framework.BaseUtils;
using DRAREREX.Framework.Utility;
using System;
using System.Runtime.Serialization;

namespace DRAREREX.System.Map
{
  public abstract class IpDeviceEquipmentMarker : Marker, IIpDeviceEquipmentMarker
  {
    private const string ENTRY_CAMERA_NAME = "cameraName";
    private const string ENTRY_PINNED_TO_COMPONENT_NAME = "pinnedTo";
    private const string ENTRY_PINNED_TO_EDGE = "pinnedToEdge";
    private const string ENTRY_DISTANCE = "distance";
    private const string ENTRY_PIN_TO_CAMERA_INDEX = "pinToCameraIndex";

    private PinnedState _pinnedState;

    protected IpDeviceEquipmentMarker(String componentName, String componentType, String cameraName)
      : base(componentName, componentType, Vector3.Zero)
    {
      // ArgumentNotNull is given the entry key as the argument name.
      CameraName = cameraName.ArgumentNotNull(ENTRY_CAMERA_NAME);
      _pinnedState = PinnedState.Unpinned;
    }

    protected IpDeviceEquipmentMarker(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    protected override void Serialize(StreamingInfo info)
    {
      base.Serialize(info);

      CameraName = info.SerializeProperty(ENTRY_CAMERA_NAME, CameraName);
      // Saving and loading must use the same four keys; PinToCameraIndex is not a constructor
      // argument, so on load it is set through an object initializer.
      if (info.IsSaving)
      {
        info.Info.AddValue<string>(ENTRY_PINNED_TO_COMPONENT_NAME, _pinnedState.PinnedTo);
        info.Info.AddValue<PinEdge>(ENTRY_PINNED_TO_EDGE, _pinnedState.PinnedToEdge);
        info.Info.AddValue<int>(ENTRY_DISTANCE, _pinnedState.Distance);
        info.Info.AddValue<int>(ENTRY_PIN_TO_CAMERA_INDEX, _pinnedState.PinToCameraIndex);
      }
      else
      {
        var pinnedTo = info.Info.GetString(ENTRY_PINNED_TO_COMPONENT_NAME);
        var edge = info.Info.GetValue<PinEdge>(ENTRY_PINNED_TO_EDGE);
        var distance = info.Info.GetInt32(ENTRY_DISTANCE);
        var pinToCameraIndex = info.Info.GetInt32(ENTRY_PIN_TO_CAMERA_INDEX);
        _pinnedState = new PinnedState(pinnedTo, edge, distance) { PinToCameraIndex = pinToCameraIndex };
        // Loading restores the title visibility the setter would have produced, without raising
        // PinnedStateChanged or marking the marker modified.
        DisplayTitle = !_pinnedState.IsPinned;
      }
    }

    public String CameraName { get; private set; }

    public PinnedState PinnedState
    {
      get { return _pinnedState; }
      set
      {
        // A null assignment stores Unpinned rather than null.
        if (value == null)
          value = PinnedState.Unpinned;

        if (!_pinnedState.Equals(value))
        {
          _pinnedState = value;
          DisplayTitle = !_pinnedState.IsPinned;
          // Listeners are notified before SetModified runs, and only when the state actually
          // changed.
          onPinnedStateChanged();
          SetModified();
        }
      }
    }

    public event EventHandler PinnedStateChanged;

    public override bool Equals(object obj)
    {
      if (obj == null || !(obj is IpDeviceEquipmentMarker))
        return false;

      var other = obj as IpDeviceEquipmentMarker;
      return CameraName.Equals(other.CameraName, StringComparison.OrdinalIgnoreCase)
        && Object.Equals(PinnedState, other.PinnedState)
        && base.Equals(obj);
    }

    public override int GetHashCode()
    {
      // CameraName is hashed with the same case-insensitive comparer that Equals uses, so markers
      // whose names differ only in casing hash alike.
      return HashCodeUtility.Hash(HashCodeUtility.Hash(base.GetHashCode(), StringComparer.OrdinalIgnoreCase.GetHashCode(CameraName)), PinnedState);
    }

    private void onPinnedStateChanged()
    {
      PinnedStateChanged?.Invoke(this, EventArgs.Empty);
    }

  }
}
