using System.Runtime.InteropServices;

/// <summary>
/// The coefficients of one PCC colour plane as the display API holds them: the constant, linear,
/// cross, square and RGB terms (Module1.cis copies them to and from a PCCV).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct pcc_coeff
{
    public double c;
    public double r;
    public double g;
    public double b;
    public double rr;
    public double gg;
    public double bb;
    public double rg;
    public double gb;
    public double rb;
    public double rgb;
}
