/*
 * Enumerates three collider shapes with explicit values zero to two.
 */
using UnityEngine;

namespace Pathfinding
{
    public enum ColliderType { Sphere = 0, Capsule = 1, Ray = 2 }
}
