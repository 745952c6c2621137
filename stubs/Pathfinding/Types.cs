// Replaces the missing part of the A* pathfinding library: the path a search gives, and the types
// that src/Pathfinding only names in signatures.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public class Path
    {
        /// <summary>The points from start to end; empty when error is set.</summary>
        public List<Vector3> vectorPath = new List<Vector3>();
        public bool error;
    }

    public class NavGraph
    {
    }

    public class GraphNode
    {
    }

    public struct Int3
    {
    }

    public struct Progress
    {
    }

    public struct GraphHitInfo
    {
    }

    public class GraphUpdateObject
    {
    }
}
