namespace Pathfinding.Util {
	/** Interface for implementing object pooling see ListPool and PathPool for example implementations.
	 * \see Pathfinding.Util.ListPool
	 * \see PathPool
	 * \see ObjectPoolSimple
	 */
	public interface IAstarPooledObject {
		/// <summary>
		/// Called as the object is placed back in a pool.
		/// </summary>
		void OnEnterPool ();
	}
}
