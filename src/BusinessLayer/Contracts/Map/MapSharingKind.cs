/*
 * Enum with a single member, Any, which is also its default.
 */
namespace DRAREREX.BusinessLayer.Contracts.Map
{
    public enum MapSharingKind
    {
        Any
    }
}
