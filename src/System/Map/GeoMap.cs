/*
 * Map variant that adds one keywords string to the base map's serialized entries, and whose
 * Dispose method does nothing.
 */
using DRAREREX.BusinessLayer.Contracts.Map;
using System;
using System.Runtime.Serialization;

namespace DRAREREX.System.Map
{
  [Serializable]
  public class GeoMap : Map, IGeoMap
  {
    private const string ENTRY_KEYWORDS = "keywords";

    private string _currentKeywords;

    public GeoMap(Guid id)
      : base(id)
    {
    }

    protected GeoMap(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    public void Dispose()
    {
    }

    protected override void Serialize(DRAREREX.Framework.Utility.StreamingInfo info)
    {
      base.Serialize(info);

      // Runs after base.Serialize, so the keywords entry follows all Map entries.
      info.Serialize(ENTRY_KEYWORDS, ref _currentKeywords);
    }

  }
}
