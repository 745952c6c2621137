namespace Pathfinding
{
    /** State of a path in the pathfinding pipeline. Used for debugging purposes. */
    public enum PathState : int {
        /// <summary>
        /// The numbers rise in pipeline order, from creation to return.
        /// </summary>
        Created = 0,
        PathQueue = 1,
        Processing = 2,
        ReturnQueue = 3,
        Returned = 4,
    }
}
