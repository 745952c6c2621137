using UnityEngine;

namespace Pathfinding {
	/** Number of neighbours for a single grid node.
	 * \see Pathfinding::GridGraph::neighbours
	 */
	public enum NumNeighbours {
		Four,
		Eight,
		Six
	}
	
	public enum ThreadCount {
		/// <summary>
		/// Negative values mark the automatic modes. Zero and above give an exact thread count.
		/// </summary>
		AutomaticLowLoad = -1,
		AutomaticHighLoad = -2,
		None = 0,
		One = 1,
		Two = 2,
		Three = 3,
		Four = 4,
		Five = 5,
		Six = 6,
		Seven = 7,
		Eight = 8
	}	
}
