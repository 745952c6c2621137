// Replaces the missing part of the A* pathfinding library: the Seeker that asks the scene's
// AstarPath for a path and hands it to the callback.
using UnityEngine;

namespace Pathfinding
{
    public class Seeker : MonoBehaviour
    {
        /// <summary>Searches at once; the Path has error set when there is no graph or no route.</summary>
        public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
        {
            var p = new Path();
            p.error = AstarPath.active == null || !AstarPath.active.Search(start, end, p.vectorPath);
            callback?.Invoke(p);
            return p;
        }
    }
}
