/*
 * Carries one six-zone adjustment: a region given by minimum, middle and maximum, a signed
 * adjustment amount, and the edge kind on each side, all public and unchecked.
 */
namespace LANROREX
{
	using QDCMTYPES;

	using System.Runtime.CompilerServices;

	public class PA_SIX_ZONE_ADJ
	{
		public uint regionMin;
		public uint regionMax;
		public int adj;
		public uint regionMid;
		public TRAPEZOID_EDGE trapezoidEdgeLeft;
		public TRAPEZOID_EDGE trapezoidEdgeRight;

		/// <summary>
		/// Both edges start SLOPE; the range values are stored as given without checks.
		/// </summary>
		public PA_SIX_ZONE_ADJ(uint valRegionMin, uint valRegionMax, int valAdj, uint valRegionMid)
		{
			this.regionMin = valRegionMin;
			this.regionMax = valRegionMax;
			this.adj = valAdj;
			this.regionMid = valRegionMid;
			this.trapezoidEdgeLeft = TRAPEZOID_EDGE.SLOPE;
			this.trapezoidEdgeRight = TRAPEZOID_EDGE.SLOPE;
		}

		public PA_SIX_ZONE_ADJ(uint valRegionMin, uint valRegionMax, int valAdj)
		{
			this.regionMin = valRegionMin;
			this.regionMax = valRegionMax;
			this.adj = valAdj;
			// With no middle value given, the region middle defaults to 33; otherwise this matches
			// the four-argument constructor.
			this.regionMid = 33U;
			this.trapezoidEdgeLeft = TRAPEZOID_EDGE.SLOPE;
			this.trapezoidEdgeRight = TRAPEZOID_EDGE.SLOPE;
		}
	}
}
