using System.Collections.Generic;
using UnityEngine;


namespace Pathfinding
{
    /** Defines methods which can be used to raycast on a graph.
	 * The raycast methods implemented in A* Pathfinding Project do no take the penalty of the nodes into account.
	 * But you can sometimes use e.g NNConstraint.SuitableGraph to set which graphs will be raycasted.
	 *
	 * \see The different raycasting methods for more info and usage examples
	 * \see Pathfinding.RaycastModifier
	 */
 	public interface IRaycastableGraph {
		
		/** \copydoc Pathfinding::GridGraph::Linecast(Vector3,Vector3) */
		bool Linecast (Vector3 start, Vector3 end);

		/** \copydoc Pathfinding::GridGraph::Linecast(Vector3,Vector3,GraphNode) */
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint);

		/** \copydoc Pathfinding::GridGraph::Linecast(Vector3,Vector3,GraphNode,out GraphHitInfo) */
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit);

		/** \copydoc Pathfinding::GridGraph::Linecast(Vector3,Vector3,GraphNode,List<GraphNode>) */
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit, List<GraphNode> trace);
	}
}
