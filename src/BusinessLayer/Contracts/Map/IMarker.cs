/*
 * Member-free interface that Marker implements, tagging every marker type.
 */
namespace DRAREREX.BusinessLayer.Contracts.Map
{
    public interface IMarker
    {
    }
}
