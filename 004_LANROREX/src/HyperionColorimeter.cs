namespace LANROREX
{
    /// <summary>
    /// The native Hyperion colorimeter object, held by pointer only.
    /// </summary>
    internal struct HyperionColorimeter
    {
    }
}
