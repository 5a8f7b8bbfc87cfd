/*
 * Edges used by PinnedState; None, value 0, is the default and what Unpinned uses.
 */
namespace DRAREREX.BusinessLayer.Contracts.Map
{
    public enum PinEdge
    {
        None,
        Left,
        Top,
        Right,
        Bottom
    }
}
