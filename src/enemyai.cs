/*
 * Steers a Rigidbody2D toward target along Seeker paths, and does nothing if target is null at
 * Start. A coroutine asks for a new path Updaterate times per second when the target has moved.
 * onPathComplete stores the path and restarts at waypoint 0. FixedUpdate pushes toward the current
 * waypoint and advances when close, while Update turns the body toward a waypoint ahead.
 */
using UnityEngine;
using System.Collections;
using Pathfinding;

public class enemyai : MonoBehaviour
{
    public Transform target;
    private Seeker seeker;
    private Rigidbody2D rb;
    public Path path;
    public float Updaterate = 2f;
    public float speed = 300;
    public ForceMode2D fMode;
    [HideInInspector]
    public bool pathIsEnded = false;
    public float nextWaypointDistance = 3;
    public int currenWaypoint = 0;

    /// <summary>
    /// Starts as (0, 0, -float.MaxValue), so the first check in StartPath differs from an ordinary
    /// target position and a path is requested.
    /// </summary>
    private Vector3 lastTargetPosition = Vector3.back * float.MaxValue;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        seeker = GetComponent<Seeker>();

        //Repeatedly calculate path instead of every frame
        if (target == null)
        {

            Debug.Log("no player find");
            return;
        }

        StartCoroutine(UpdatePath());
    }

    private void StartPath()
    {


        // Skips the request while the target has not moved since the last one.
        if (lastTargetPosition != target.position)
        {
            

            seeker.StartPath(transform.position, target.position, onPathComplete);
            lastTargetPosition = target.position;
            
             

        }
        
        

    }
    IEnumerator UpdatePath()
    {
        if (target == null)
        {

            yield break;
        }
        StartPath();
        // With Updaterate 2 the wait is 0.5 seconds. Each pass starts a fresh coroutine, and the
        // chain ends once target is null.
        yield return new WaitForSeconds(1f / Updaterate);
        StartCoroutine(UpdatePath());
    }
    public void onPathComplete(Path p)
    {
        
         Debug.Log("we got a path");
        if (!p.error)
        {
            path = p;
            currenWaypoint = 0;
        }
    }
    void Update()
    {       
       rotationToWaypoint();
    }
    void FixedUpdate()
    {
        if (target == null)
        {
            return;
        }

        if (path == null)
        {
            //path still not caculated.
            return;
        }
        // pathIsEnded becomes true once all waypoints are passed. It goes back to false when a new
        // path brings waypoints again.
        if (currenWaypoint >= path.vectorPath.Count)
        {
            if (pathIsEnded)
            {
                return;
            }
            pathIsEnded = true;

            return;
        }
        pathIsEnded = false;

        Vector3 dir = (path.vectorPath[currenWaypoint] - transform.position).normalized;
        // In FixedUpdate, deltaTime is the fixed step, so with speed 300 and a 0.02 step the force
        // has magnitude 6.
        dir *= speed * Time.deltaTime;

        rb.AddForce(dir, fMode);
        float dist = Vector3.Distance(transform.position, path.vectorPath[currenWaypoint]);
        if (dist < nextWaypointDistance)
        {
            currenWaypoint++;
            return;
        }

    }

    private void rotationToWaypoint()
    {
        if (path != null && currenWaypoint < path.vectorPath.Count)
        {
            float targetAngle = AngleBetweenPoint(transform.position, getAngleTarget());

            // AngleBetweenPoint points from the waypoint back to the enemy, so 180 is subtracted
            // to face the waypoint.
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, targetAngle - 180));
            
            
           
        }
        
    }

    private Vector3 getAngleTarget ()
    {
        // Starts at the current waypoint and may move to a later point whose angle from it is more
        // than 5 degrees. eq counts these changes and ends the scan.
        Vector3 dir = path.vectorPath[currenWaypoint];
        int eq = 0;
        for (int i = currenWaypoint + 1; i < path.vectorPath.Count; i++)
        {
            if (Mathf.Abs(AngleBetweenPoint(dir, path.vectorPath[i])) <= 5)
            {

                eq = Mathf.Min(0, eq - 1);
            }
            else {
                dir = path.vectorPath[i];
                eq++;
            }

            if (eq > 10)
            {
                
                return dir;
            }
            else if (eq < 3)
            {
                return dir;
            }
        }

        return dir;
    }

    private float AngleBetweenPoint(Vector2 a, Vector2 b)
    {
        // Gives the angle in degrees of the vector from b to a, between -180 and 180.
        return Mathf.Atan2(a.y - b.y, a.x - b.x) * Mathf.Rad2Deg;

    }
}
