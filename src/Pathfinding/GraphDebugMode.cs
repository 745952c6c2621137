/*
 * Lists seven graph debug modes, numbered implicitly from zero.
 */
using UnityEngine;

namespace Pathfinding {
	public enum GraphDebugMode {
		Areas,
		G,
		H,
		F,
		Penalty,
		Connections,
		Tags
	}}
