/*
 * Contract for walking a navmesh's nodes through a bool-returning per-node callback.
 */
using UnityEngine;

namespace Pathfinding {
	public interface INavmesh {
		 void GetNodes (GraphNodeDelegateCancelable del);
	}
}
