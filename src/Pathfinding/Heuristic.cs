/*
 * Four heuristic choices with explicit values zero to three.
 */
using UnityEngine;

namespace Pathfinding
{
    public enum Heuristic { Manhattan = 0, DiagonalManhattan = 1, Euclidean = 2, None = 3 }
}
