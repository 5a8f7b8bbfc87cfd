using Axiom.Math;
using DRAREREX.Framework.Utility;

namespace DRAREREX.System.Map
{
  /// <summary>
  /// Saves a Vector3 as its three components.
  /// </summary>
  public static class V3
  {
    public static Vector3 Serialize(StreamingInfo info, string name, Vector3 value)
    {
      var xyz = info.SerializeProperty(name, new[] { value.X, value.Y, value.Z });
      return new Vector3(xyz[0], xyz[1], xyz[2]);
    }
  }
}
