namespace QDCMTYPES
{
    /// <summary>
    /// One axis (hue, saturation or value) of a memory colour adjustment: the region it acts on,
    /// its middle, the signed adjustment, the left and right trapezoid edges and whether the
    /// region is protected. Hue bounds may be negative (wrapped by adding 360).
    /// </summary>
    public class PA_MEM_COL_ADJ
    {
        public int regionMin;
        public int regionMax;
        public int regionMid;
        public int adj;
        public TRAPEZOID_EDGE trapezoidEdgeLeft;
        public TRAPEZOID_EDGE trapezoidEdgeRight;
        public bool memColorProtect;

        /// <summary>
        /// Both edges start as SLOPE and the region is not protected.
        /// </summary>
        public PA_MEM_COL_ADJ(int valRegionMin, int valRegionMax, int valRegionMid, int valAdj)
        {
            this.regionMin = valRegionMin;
            this.regionMax = valRegionMax;
            this.regionMid = valRegionMid;
            this.adj = valAdj;
            this.trapezoidEdgeLeft = TRAPEZOID_EDGE.SLOPE;
            this.trapezoidEdgeRight = TRAPEZOID_EDGE.SLOPE;
            this.memColorProtect = false;
        }

        public PA_MEM_COL_ADJ Clone()
        {
            return (PA_MEM_COL_ADJ)this.MemberwiseClone();
        }
    }
}
