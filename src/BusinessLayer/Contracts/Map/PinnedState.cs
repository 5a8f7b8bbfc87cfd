/*
 * Holds a pin target, edge and distance fixed at construction, plus a settable camera index, and
 * compares and hashes over all four. IsPinned depends only on PinnedTo being neither null nor
 * empty, so an edge or distance without a target does not count as pinned. Unpinned builds a new
 * instance on every read; any two such instances are equal, since each has a null target, edge
 * None, distance 0 and camera index 0.
 */
using System;

namespace DRAREREX.BusinessLayer.Contracts.Map
{
    /// <summary>
    /// Where a marker is pinned: to the edge of another component, at a distance from it.
    /// </summary>
    [Serializable]
    public class PinnedState
    {
        public PinnedState(string pinnedTo, PinEdge pinnedToEdge, int distance)
        {
            PinnedTo = pinnedTo;
            PinnedToEdge = pinnedToEdge;
            Distance = distance;
        }

        public static PinnedState Unpinned
        {
            get { return new PinnedState(null, PinEdge.None, 0); }
        }

        public string PinnedTo { get; }

        public PinEdge PinnedToEdge { get; }

        public int Distance { get; }

        public int PinToCameraIndex { get; set; }

        public bool IsPinned
        {
            get { return !string.IsNullOrEmpty(PinnedTo); }
        }

        public override bool Equals(object obj)
        {
            var other = obj as PinnedState;
            return other != null
                && PinnedTo == other.PinnedTo
                && PinnedToEdge == other.PinnedToEdge
                && Distance == other.Distance
                && PinToCameraIndex == other.PinToCameraIndex;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(PinnedTo, PinnedToEdge, Distance, PinToCameraIndex);
        }
    }
}
