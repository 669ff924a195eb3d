namespace VELLENO.Dashboard.View
{
    /// <summary>
    /// Anchor of an adorner on a 3x3 grid over its target, counted 1 to 9 row by row.
    /// </summary>
    public enum AdornerPosition
    {
        BottomRight = 9
    }

    /// <summary>
    /// Whether an adorner at an edge stays inside its target or is pushed outside it.
    /// </summary>
    public enum AdornerPlacement
    {
        In,
        OutHorizontally,
        OutVertically
    }
}
