namespace Pathfinding {
	
	/** Controls how and if logging is done during the calculation of paths.
     * \astarpro
     *
	 * In the editor there is a check box labeled \"Log Pathfinding\".
	 * Enabling this will log the pathfinding to the console.
	 * It has three different modes where one of them is useful for debugging your own code when using an astar AI and the other two are useful for debugging/optimizing the pathfinding itself.
	 *
	 * If you do not set it in the Editor check box you can enable logging via script which has the advantage that you can set it for individual paths like this:
	 * \code
	Seeker seeker = GetComponent (typeof(Seeker)) as Seeker;
	seeker.pathType.traceData = true;
	\endcode
	
	 * This script demonstrates the use of the ABPath.traceData variable which makes it possible to enable/disable
	 * logging individual paths. You can also control the mode of the logging with ABPath.logMode.
	 * \code
	public class ExampleScript : MonoBehaviour {
		void Start () {
			Seeker seeker = GetComponent (typeof(Seeker)) as Seeker;
			ABPath path = new ABPath ();
			path.traceData = true;
			path.logMode = PathLog.InGame;
			seeker.StartPath (path);
		}
	}
		\endcode
	 */
	public enum PathLog {
		/// <summary>
		/// Values are implicit, so None is 0 and is the default for an unset field. Reordering
		/// these values changes the integers stored in serialized settings and in any script that
		/// saved them.
		/// </summary>
		None,
		Normal,
		Heavy,
		InGame,
		OnlyErrors
	}
}
