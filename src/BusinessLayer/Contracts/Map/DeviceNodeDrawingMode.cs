/*
 * Two drawing modes; Icon, value 0, is the enum's default.
 */
namespace DRAREREX.BusinessLayer.Contracts.Map
{
    public enum DeviceNodeDrawingMode
    {
        Icon,
        Line
    }
}
