/*
 * Marker of type ImmersionModeMarker placed at a given position; it adds no state or serialization
 * of its own.
 */
using Axiom.Math;
using DRAREREX.BusinessLayer.Contracts.Map;
using System;
using System.Runtime.Serialization;

namespace DRAREREX.System.Map
{
  [Serializable]
  public class ImmersionModeMarker : Marker, IImmersionModeMarker
  {
    public const string COMPONENT_TYPE = "ImmersionModeMarker";

    public ImmersionModeMarker(String componentName, Vector3 position)
      : base(componentName, COMPONENT_TYPE, Vector3.Zero)
    {
      // The base receives Vector3.Zero, and the requested position is applied afterwards through
      // RelativePosition.
      RelativePosition = position;
    }

    public ImmersionModeMarker(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
