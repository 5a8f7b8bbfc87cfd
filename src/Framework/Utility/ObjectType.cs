/*
 * Enum with one member, Man, which is therefore also its default value.
 */
namespace DRAREREX.Framework.Utility
{
    public enum ObjectType
    {
        Man
    }
}
