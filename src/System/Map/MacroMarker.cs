/*
 * Macro marker with a single ShowButtons flag, default true. The setter reports a change through
 * OnUpdated(true) only when the value differs, and the flag is saved under its own entry after the
 * base marker data.
 */
using Axiom.Math;
using DRAREREX.BusinessLayer.Contracts.Map;
using DRAREREX.Framework.Utility;
using System;
using System.Runtime.Serialization;

namespace DRAREREX.System.Map
{
  [Serializable]
  public class MacroMarker : Marker
  {
    public const string COMPONENT_TYPE = "Macro";

    private const string ENTRY_SHOW_BUTTONS = "show_buttons";

    /// <summary>
    /// Field initializers run for both constructors, so true is the starting value before any
    /// loaded value is applied.
    /// </summary>
    private bool _showButtons = true;

    public bool ShowButtons
    {
      get
      {
        return _showButtons;
      }

      set
      {
        if (_showButtons != value)
        {
          _showButtons = value;
          OnUpdated(true);
        }
      }
    }

    public MacroMarker(String componentName)
      : base(componentName, COMPONENT_TYPE, Vector3.Zero)
    {
    }

    protected MacroMarker(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    protected override void Serialize(StreamingInfo info)
    {
      base.Serialize(info);

      info.Serialize(ENTRY_SHOW_BUTTONS, ref _showButtons);
    }

  }
}
