namespace LANROREX
{
    /// <summary>
    /// What the target reports about itself; MdpVersion reads the MDP hardware version from it.
    /// </summary>
    public class TargetInformation
    {
        public uint mdpMajorVersion;
        public uint mdpMinorVersion;
    }
}
