/*
 * Three graph update threading choices, implicitly numbered zero to two.
 */
namespace Pathfinding
{
    public enum GraphUpdateThreading
    {
        UnityThread,
        SeparateThread,
        SeparateAndUnityInit,
    }
}
