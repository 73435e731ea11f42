/*
 * Declares an MDP type that reports its marketing name as a string.
 */
namespace LANROREX {
	public interface IBaseMDP 
	{
		System.String GetMarketingName();
	}
}
