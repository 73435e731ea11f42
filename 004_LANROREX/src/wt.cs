namespace LANROREX
{
    /// <summary>
    /// Native layout of a container node that Module1 reaches only through pointers.
    /// </summary>
    internal struct wt
    {
    }
}
