namespace LANROREX
{
    public partial class GAMUTMAP_BW5 
    {
        private static ushort[] __gm_17x17x17;
        /// <summary>
        /// Returns the static array by reference, so writes by callers change it for all users.
        /// </summary>
        public ushort[] GetLUT() 
        {
            return  __gm_17x17x17;
        }
    }
}
