/*
 * Gives a range symmetric about 0.5: min equals the coverage and max equals one minus it, so 0.2
 * gives 0.2 to 0.8. Above 0.5 it returns false and leaves both outputs as they were.
 */
namespace LANROREX
{
    public class OnPixelRatioRangeCalculator
    {
        public static bool CalculateOnPixelRatioRange(double panelCoverageRatio, ref double minOnPixelRatio, ref double maxOnPixelRatio)
        {
            bool retVal = true;

            if (panelCoverageRatio <= 0.5)
            {
                double offsetFrom50 = 0.5 - panelCoverageRatio;
                minOnPixelRatio = 0.5 - offsetFrom50;
                maxOnPixelRatio = 0.5 + offsetFrom50;
            }
            else
            {
                retVal = false;
            }

            return retVal;
        }
    }
}
