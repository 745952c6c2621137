using UnityEngine;

namespace Pathfinding {
	/// <summary>
	/// Callback types shared by the pathfinding core. Each receives the object the event concerns.
	/// </summary>
	public delegate void OnPathDelegate (Path p);
	public delegate void OnScanDelegate (AstarPath script);
	public delegate void OnGraphDelegate (NavGraph graph);
	public delegate void OnScanStatus (Progress progress);

	/** Called during error checking to validate graphs */
	public delegate void GraphNodeDelegate (GraphNode node);

	/** Called during error checking to validate graphs */
	public delegate bool GraphNodeDelegateCancelable (GraphNode node);
}
