/*
 * Four path outcome states with explicit values zero to three.
 */
namespace Pathfinding
{
    public enum PathCompleteState
    {
        NotCalculated = 0,
        Error = 1,
        Complete = 2,
        Partial = 3,
    }
}
