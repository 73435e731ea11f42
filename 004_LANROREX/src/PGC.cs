/*
 * Gives the gamma-correction LUT entry count for an MDP hardware version.
 */
namespace LANROREX
{
    internal class PGC
    {
        /// <summary>
        /// The version is compared with HasSameSwInterfaceAs against the table, and every listed
        /// version returns 1024. Any other version asserts and returns 0, so callers that size
        /// arrays with it get empty arrays.
        /// </summary>
        public static ushort LUTEntriesCountFor(MdpVersion mdpVersion)
        {
            // The table is rebuilt on every call; adding a version here is enough to give it 1024
            // entries.
            MdpVersion[] supportedVersions =
            {
                new MdpVersion(Generation.MDP5, 1, 7),
                new MdpVersion(Generation.MDP5, 1, 14),
                new MdpVersion(Generation.MDP5, 1, 15),
                new MdpVersion(Generation.MDP5, 1, 16),
                new MdpVersion(Generation.MDP5, 3, 0),
                new MdpVersion(Generation.MDP5, 3, 2),
                new MdpVersion(Generation.MDP5, 3, 3),
                new MdpVersion(Generation.MDP5, 4, 0),
                new MdpVersion(Generation.MDP5, 4, 1),
                new MdpVersion(Generation.MDP5, 5, 0),
                new MdpVersion(Generation.MDP5, 5, 2),
                new MdpVersion(Generation.MDP5, 5, 3),
                new MdpVersion(Generation.MDP5, 5, 4),
                new MdpVersion(Generation.MDP5, 6, 0),
                new MdpVersion(Generation.MDP5, 6, 1),
                new MdpVersion(Generation.MDP5, 6, 2),
                new MdpVersion(Generation.MDP5, 6, 3),
                new MdpVersion(Generation.MDP5, 6, 4),
                new MdpVersion(Generation.MDP5, 6, 5),
                new MdpVersion(Generation.MDP5, 7, 0)
            };

            // The first match wins, and since all entries give the same count the order does not
            // affect the result.
            foreach (MdpVersion supportedVersion in supportedVersions)
            {
                if (mdpVersion.HasSameSwInterfaceAs(supportedVersion))
                {
                    return 1024;
                }
            }

            DBG.Assert(false, "Unsupported MDP version or missing code");
            return 0;
        }
    }
}
