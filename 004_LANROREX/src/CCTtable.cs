using System.Runtime.InteropServices;

/// <summary>
/// C# version of the CCT structure
/// 
/// value1 = value 1 in table
/// value2 = value 2 in table
/// slope = (value2 - value1) / (CCT2 - CCT1)
/// x_intercept = (X1 * CCT2 - X2 * CCT1) / (CCT2 - CCT1)
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]
public struct CCT_ENTRY
{
    /// <summary>
    /// Colour temperature in kelvin for this row; the intercept formula divides by CCT2 - CCT1, so
    /// neighbouring rows must not share a value.
    /// </summary>
    public int CCT;
    public double CCT_x;
    public double CCT_y;
    public double CCT_Slope;
    public double CCT_x_Intercept;
}

/// <summary>
/// CCT TABLE array to match the structure in DCVS.
/// </summary>
public struct CCT_TABLE
{
    /// <summary>
    /// Marshalled inline as exactly 21 entries; the array must hold 21 elements or marshalling to
    /// the native table fails.
    /// </summary>
    [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 21, ArraySubType = UnmanagedType.Struct)]
    public CCT_ENTRY[] entry;
}

/// <summary>
/// CCT range to represent CCT temparature range in kelvin
/// </summary>
public enum CCT_Range : int
{
    /// <summary>
    /// 2000k to 20000K is the helper wide range to call the DCVS helper of
    /// false color generation
    /// </summary>
    CCT_RANGE_2K_TO_20K,
    /// <summary>
    /// 4000k to 10000K is the default range for commerical display generation
    /// </summary>
    CCT_RANGE_4K_TO_10K,
}
