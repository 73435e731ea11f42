namespace LANROREX
{
    /// <summary>
    /// Reads an n x 3 matrix (one colour per row) back as colour data, as ColorUtils writes it
    /// after a matrix conversion.
    /// </summary>
    internal static class ColorDataArrayExtensions
    {
        internal static ColorData_XYZ[] ConvertToXYZ(this double[,] data)
        {
            return Module1.ToXyzArray(data);
        }

        internal static ColorData_RGB[] ConvertToRGB(this double[,] data)
        {
            return Module1.ToRgbArray(data);
        }
    }
}
