/*
 * Declares an explorer type with no members of its own.
 */
namespace LANROREX
{
    public class MeasuringProbesExplorer_Hyperion : IMeasuringProbesExplorer
    {
    }
}
