namespace Pathfinding
{
    /** Defines callbacks for dynamic graph updates.
	 * This interface defines callbacks for how to update an already calculated graph.
	 * It is currently only implemented by GridGraph which can be updated dynamically
	 * to some extent.
	 *
	 * All graph update objects will extend the GraphUpdateObject class.
	 * The UpdateArea method will be called once for every GraphUpdateObject that needs to
	 * update the graph.
	 *
	 * If only some nodes of the graphs are to be updated a #Pathfinding.GridNode.Rect2D object can be used to specify which nodes
	 * that have to be updated. GraphUpdateObject will always pass a member of the #Pathfinding.GridNode.Rect2D
	 * struct to cover the bounds of the #Pathfinding.GraphUpdateObject.bounds object.
	 *
	 * From that rect window the UpdateArea function can figure out which nodes are to be updated and perform necessary actions.
	 *
	 *
	 *
	 *
	 * \see Drawing.InputUpdater \see Pathfinding.GridNode.Rect2D \see GridGraph .. etc
	 */
    public interface IUpdatableGraph
    {   
        /// <summary>
        /// One call is made per GraphUpdateObject. Only nodes inside the rect built from that
        /// object's bounds need handling.
        /// </summary>
        void UpdateArea(GraphUpdateObject o);   /**< Update an area which intersects with the rectangle.  Called only on graphs which return true in CanUpdateAsync */

        void UpdateAreaInit(GraphUpdateObject o);   /**< Init area with callback for whether it can be updated or not */

        /// <summary>
        /// The answer is one of the three GraphUpdateThreading values and is given separately for
        /// each update object. UpdateArea and UpdateAreaInit must tolerate the threading this
        /// method reports.
        /// </summary>
        GraphUpdateThreading CanUpdateAsync(GraphUpdateObject o);   /**< Indicates whether or not the area can be updated asynchronously.  Only used if the updatePhysics field on the GraphUpdateObject is set to true */
    }
}
