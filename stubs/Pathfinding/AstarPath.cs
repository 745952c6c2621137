// Replaces the missing part of the A* pathfinding library: the scene's pathfinder with one grid
// graph, scanned in Awake, and the A* search over it.
using System.Collections.Generic;
using UnityEngine;

public class AstarPath : MonoBehaviour
{
    public static AstarPath active;

    /// <summary>The grid: width by depth nodes, nodeSize apart, centred on center in the x-y plane.</summary>
    public Vector3 center;
    public int width = 10;
    public int depth = 10;
    public float nodeSize = 1;
    bool[] walkable;

    void Awake()
    {
        active = this;
        Scan();
    }

    /// <summary>A node is blocked where the box of a collider whose object has no Rigidbody2D (a wall)
    /// covers any of its cell.</summary>
    void Scan()
    {
        var walls = new List<BoxCollider2D>();
        foreach (BoxCollider2D c in FindObjectsOfType(typeof(BoxCollider2D)))
        {
            if (c.GetComponent<Rigidbody2D>() == null)
            {
                walls.Add(c);
            }
        }
        walkable = new bool[width * depth];
        for (int i = 0; i < walkable.Length; i++)
        {
            Vector3 p = NodePosition(i);
            walkable[i] = !walls.Exists(w => Mathf.Abs(p.x - w.transform.position.x) < (w.size.x + nodeSize) / 2
                && Mathf.Abs(p.y - w.transform.position.y) < (w.size.y + nodeSize) / 2);
        }
    }

    Vector3 NodePosition(int i) => center + new Vector3((i % width - (width - 1) / 2f) * nodeSize, (i / width - (depth - 1) / 2f) * nodeSize, 0);

    int Nearest(Vector3 position)
    {
        int best = -1;
        for (int i = 0; i < walkable.Length; i++)
        {
            if (walkable[i] && (best < 0 || Vector3.Distance(NodePosition(i), position) < Vector3.Distance(NodePosition(best), position)))
            {
                best = i;
            }
        }
        return best;
    }

    /// <summary>A* over the walkable nodes, 8 neighbours, no corner cutting, from the node nearest start
    /// to the node nearest end. Fills path from start to end; false when there is no route.</summary>
    internal bool Search(Vector3 start, Vector3 end, List<Vector3> path)
    {
        int from = Nearest(start), to = Nearest(end);
        if (from < 0 || to < 0)
        {
            return false;
        }
        var cost = new float[walkable.Length];
        var previous = new int[walkable.Length];
        for (int i = 0; i < cost.Length; i++)
        {
            cost[i] = float.MaxValue;
        }
        var open = new PriorityQueue<int, float>();
        cost[from] = 0;
        open.Enqueue(from, 0);
        while (open.TryDequeue(out int node, out _))
        {
            if (node == to)
            {
                path.Add(end);
                for (int n = previous[to]; node != from && n != from; n = previous[n])
                {
                    path.Add(NodePosition(n));
                }
                path.Add(start);
                path.Reverse();
                return true;
            }
            int x = node % width, y = node / width;
            for (int dx = -1; dx <= 1; dx++)
            {
                for (int dy = -1; dy <= 1; dy++)
                {
                    int nx = x + dx, ny = y + dy, next = ny * width + nx;
                    if ((dx == 0 && dy == 0) || nx < 0 || ny < 0 || nx >= width || ny >= depth || !walkable[next]
                        || !walkable[y * width + nx] || !walkable[ny * width + x])
                    {
                        continue;
                    }
                    float c = cost[node] + (dx != 0 && dy != 0 ? 1.4142f : 1f) * nodeSize;
                    if (c < cost[next])
                    {
                        cost[next] = c;
                        previous[next] = node;
                        open.Enqueue(next, c + Vector3.Distance(NodePosition(next), NodePosition(to)));
                    }
                }
            }
        }
        return false;
    }
}
