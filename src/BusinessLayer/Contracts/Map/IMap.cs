using System.Collections.Generic;

namespace DRAREREX.BusinessLayer.Contracts.Map
{
    public interface IMap
    {
        /// <summary>
        /// This map, then the levels of each child map, depth first.
        /// </summary>
        IEnumerable<IMap> Levels { get; }
    }
}
