/*
 * Serializable holder of one sharing kind, which defaults to Any.
 */
using System;

namespace DRAREREX.BusinessLayer.Contracts.Map
{
    [Serializable]
    public class MapSharing
    {
        public MapSharingKind Kind { get; set; }
    }
}
