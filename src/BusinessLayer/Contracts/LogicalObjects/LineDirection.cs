namespace DRAREREX.BusinessLayer.Contracts.LogicalObjects
{
    /// <summary>
    /// Which way an object crosses a line.
    /// </summary>
    public enum LineDirection
    {
        Any,
        Forward,
        Backward
    }
}
