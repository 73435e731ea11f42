using System.Runtime.InteropServices;

/// <summary>
/// Native layout of a probe reading set whose std::string sits at offset 24 (Module1.con).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct Getvals
{
}
