namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Konica Minolta CS-2000. Its core probe (MeasuringProbe_CS) is not in the build.
    /// </summary>
    class CS2000FC : ProbeFC
    {
        public CS2000FC() : base("CS-2000")
        {
        }
    }
}
