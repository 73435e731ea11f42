/// <summary>
/// The shape of a six-zone threshold trapezoid, from its left and right edges (Module1.ToTrapezoidEdgeType).
/// </summary>
internal enum trapezoid_edge_type
{
    NORMAL,
    LEFT_RECT,
    LEFT_SLOP,
    RIGHT_SLOP
}
