using UnityEngine;

public class EffectBullet : MonoBehaviour
{
    public GameObject EffectWall;
    public GameObject EffectWallExplosion;
    public GameObject Effectblood;

    /// <summary>
    /// Walls are matched by the object name "wall" and enemies by tag. Every match destroys the
    /// projectile and spawns an effect.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D coll)
    {
       // Create Wall Bullet Hit Effect
        if (coll.transform.CompareTag("bullet") && transform.name == "wall")
        {
            Destroy(coll.transform.gameObject);
            // Destroy takes effect at frame end, so the projectile's position is still readable
            // here.
            Instantiate(EffectWall, coll.transform.position, transform.rotation);
        }
        //By Player Bullet To Enemy Hit Effect
        if (coll.transform.CompareTag("bullet") && transform.tag == "enemy")
        {
            Destroy(coll.transform.gameObject);
            Instantiate(Effectblood, coll.transform.position, transform.rotation);
        } 
        //By Player Rocket To Wall Hit Effect
        if (coll.transform.CompareTag("Rocket") && transform.name == "wall")
        {
            Destroy(coll.transform.gameObject);
            Instantiate(EffectWallExplosion, coll.transform.position, transform.rotation);
        }
        //By Player Rocket To Enemy Hit Effect
        if (coll.transform.CompareTag("Rocket") && transform.tag == "enemy")
        {
            Destroy(coll.transform.gameObject);
            Destroy(coll.gameObject);
            // Rocket hits on enemies reuse the wall explosion effect.
            Instantiate(EffectWallExplosion, coll.transform.position, transform.rotation);
        }
    }


}
