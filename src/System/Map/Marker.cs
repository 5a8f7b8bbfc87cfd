/*
 * Abstract base for markers, holding a component name and type, a relative position, a title flag
 * and an editing status. The position and title setters act only on a real change, raising Updated
 * and then marking the marker Changed, which raises EditingStatusChanged only when the status was
 * something else. Save and load both run through the one Serialize override that
 * SerializableObject2 calls in each direction; the editing status and the event handlers are not
 * written. Equality and hash cover the four saved fields only.
 */
using Axiom.Math;
using DRAREREX.BusinessLayer.Contracts.Map;
using DRAREREX.Framework.UI.Utility;
using DRAREREX.Framework.Utility;
using System;
using System.Runtime.Serialization;

namespace DRAREREX.System.Map
{
  /// <summary>
  /// The base of every marker: a named component of a given type placed on a map.
  /// </summary>
  [Serializable]
  public abstract class Marker : SerializableObject2, IMarker
  {
    private const string ENTRY_COMPONENT_NAME = "componentName";
    private const string ENTRY_COMPONENT_TYPE = "componentType";
    private const string ENTRY_RELATIVE_POSITION = "relativePosition";
    private const string ENTRY_DISPLAY_TITLE = "displayTitle";

    private string _componentName;
    private string _componentType;
    private Vector3 _relativePosition;
    /// <summary>
    /// Field initializers run before the base constructor, so this is already true when the loading
    /// constructor reads entries; data without a displayTitle entry loads as true.
    /// </summary>
    private bool _displayTitle = true;
    /// <summary>
    /// Not saved, so a loaded marker starts at default(EditingStatus).
    /// </summary>
    private EditingStatus _editingStatus;

    protected Marker(String componentName, String componentType, Vector3 position)
    {
      _componentName = componentName;
      _componentType = componentType;
      _relativePosition = position;
    }

    /// <summary>
    /// All reading happens in the base constructor, which calls the Serialize override before any
    /// derived constructor body has run.
    /// </summary>
    protected Marker(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    public string ComponentName
    {
      get { return _componentName; }
    }

    public string ComponentType
    {
      get { return _componentType; }
    }

    public Vector3 RelativePosition
    {
      get { return _relativePosition; }
      set
      {
        if (_relativePosition != value)
        {
          _relativePosition = value;
          OnUpdated(true);
        }
      }
    }

    public bool DisplayTitle
    {
      get { return _displayTitle; }
      set
      {
        if (_displayTitle != value)
        {
          _displayTitle = value;
          OnUpdated(true);
        }
      }
    }

    public EditingStatus EditingStatus
    {
      get { return _editingStatus; }
      set
      {
        if (_editingStatus != value)
        {
          _editingStatus = value;
          EditingStatusChanged?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    public event EventHandler EditingStatusChanged;

    public event EventHandler Updated;

    protected override void Serialize(StreamingInfo info)
    {
      // The base call comes first so that entries of base types are handled before these.
      base.Serialize(info);

      info.Serialize(ENTRY_COMPONENT_NAME, ref _componentName);
      info.Serialize(ENTRY_COMPONENT_TYPE, ref _componentType);
      // Stored through V3.Serialize as a float array. On load, a missing entry returns the array
      // built from the current value, so the position stays unchanged.
      info.Serialize(ENTRY_RELATIVE_POSITION, ref _relativePosition, V3.Serialize);
      info.Serialize(ENTRY_DISPLAY_TITLE, ref _displayTitle);
    }

    protected void SetModified()
    {
      // Raises EditingStatusChanged only when the status was not already Changed.
      EditingStatus = EditingStatus.Changed;
    }

    /// <summary>
    /// Raises Updated, and with modified true marks the marker Changed.
    /// </summary>
    protected void OnUpdated(bool modified)
    {
      // Updated fires before the status changes, so its handlers still see the previous
      // EditingStatus.
      Updated?.Invoke(this, EventArgs.Empty);
      if (modified)
      {
        SetModified();
      }
    }

    public override bool Equals(object obj)
    {
      var other = obj as Marker;
      // The runtime type is not compared, so markers of different derived types with the same four
      // values are equal; EditingStatus is ignored as well.
      return other != null
        && other._componentName == _componentName
        && other._componentType == _componentType
        && other._relativePosition == _relativePosition
        && other._displayTitle == _displayTitle;
    }

    public override int GetHashCode()
    {
      return HashCodeUtility.GetHashForObjects(_componentName, _componentType, _relativePosition, _displayTitle);
    }
  }
}
