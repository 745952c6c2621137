using UnityEngine;

namespace Pathfinding
{
    /** Type of method to use for optimizing heuristics */
    public enum HeuristicOptimizationMode
    {
        /// <summary>
        /// None is 0, so an unset field means no optimization.
        /// </summary>
        None = 0,
        Random = 1,
        RandomSpreadOut = 2,
        Custom = 3,
    }
}
