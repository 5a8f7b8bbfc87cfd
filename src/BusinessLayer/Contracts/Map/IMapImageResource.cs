using System;
using System.IO;

namespace DRAREREX.BusinessLayer.Contracts.Map
{
    /// <summary>
    /// The map's image, handed in by the library's caller. Loader is not saved with the map.
    /// </summary>
    public interface IMapImageResource
    {
        Func<Stream> Loader { get; set; }
    }
}
