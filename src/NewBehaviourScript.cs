/*
 * Moves a spawned enemy along the waypoint route picked by setType and turns it smoothly toward
 * the current waypoint. It removes the enemy at the last waypoint or once health is gone. Trigger
 * hits lower HEALTH, and the next Update checks it.
 */
using UnityEngine;


public class NewBehaviourScript : MonoBehaviour
{
    private Transform target;
    
    private int waypointIndex;
    private Transform[] Point;
    private bool started;
    private int giftAward;
    
    public  GameObject giftt_Prefab;
    
    private Quaternion targetRotation;
    
    public float HEALTH = 100f;
    public float speed = 10f;

    /// <summary>
    /// manage.CreateEnemy calls this right after instantiating. Until then started is false and
    /// Update returns early, so target is never read while unset.
    /// </summary>
    public void setType(bool highLevel)
    {
       
        Point = WayPoint.Point(highLevel);
        target = Point[0];
        started = true;
    }

    void Start()
    {
        speed = Random.Range(10, 25); 
    }

    void Update()
    {
       if(started == false)
        {
            return;
        }

        if (HEALTH<= 0)
        {
            // The integer Random.Range leaves out the maximum, so values run 0 to 5 and a gift
            // drops one time in six.
            giftAward = Random.Range(0,6);
            print(giftAward);
            if (giftAward == 2)
            {
                Instantiate(giftt_Prefab, transform.position, transform.rotation);
            }
            // Destroy takes effect after the current frame, so the movement below still runs once.
            Destroy(gameObject);
        }

        Vector3 dir = target.position - transform.position;

        rotationToWaypoint();
        transform.Translate(dir.normalized * speed * Time.deltaTime, Space.World);
        if (Vector3.Distance(transform.position, target.position) < 1f)
        {
            GetNextWayPoint();
        }
    }
    private void rotationToWaypoint()
    {
        float targetAngle;

        targetAngle = AngleBetweenPoint(transform.position, target.position);
        targetRotation = Quaternion.Euler(0, 0, targetAngle);

        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 3 * Time.deltaTime);


    }


    private float AngleBetweenPoint(Vector2 a, Vector2 b)
    {
        // Gives the angle in degrees of the vector from b to a, between -180 and 180. For example,
        // a at (0,0) and b at (1,0) gives 180.
        return Mathf.Atan2(a.y - b.y, a.x - b.x) * Mathf.Rad2Deg;

    }

    private void GetNextWayPoint()
    {
        // At the last index the enemy is removed instead of advancing.
        if (waypointIndex >= Point.Length - 1)
        {
            Destroy(gameObject);
            return;
        }
        waypointIndex++;
        target = Point[waypointIndex];
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.transform.CompareTag("bullet"))
        {
            Destroy(coll.gameObject);
            // With 100 starting health, two bullets or one rocket bring HEALTH to zero or below.
            HEALTH -= 50;
        }
        if (coll.transform.CompareTag("Rocket"))
        {
            Destroy(coll.gameObject);
            HEALTH -= 150;
        }
        if (coll.transform.CompareTag("explosion"))
        {
            Destroy(gameObject);
            HEALTH -= 150;
        }
    }
}
