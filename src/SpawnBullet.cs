/*
 * Drives a 2D player character. Each frame it checks health, handles gun switching and firing, and
 * moves the player along its local x axis. CHANGEgUNE selects the active gun and CountBullets
 * indexes BULLETS, so the two must change together, as getClickRightDown does; each gun keeps its
 * own ammo counter and text. Trigger contacts add ammo from "Gift" objects and reduce HealthChar
 * on "enemy" and "missile" contacts, while healthBar shows HealthChar over 100.
 */
using UnityEngine;
using UnityEngine.UI;
public class SpawnBullet : MonoBehaviour {
    public float HealthChar = 100;
    public Transform GunPlace;
    public Image healthBar;
    public Text AmoGun;
    public Text AmoGun1;
    public Animator Anim;
    public Image GunImageSource;
    public Image GunImageSource1;
    public GameObject bulletPrefab;
    public GameObject firePlace;
    public GameObject [] BULLETS;
    public float powerbullet = 3000;
    public bool CHANGEgUNE;
    public int CountBullets;
    public float timeRateShot = 0.1f;
    public float timeLetShot = 0.1f;
    public float speedMove = 20;
    public int type0BuleColt = 20;
    public int type1BuleColt = 5;
    public SpriteRenderer GunSprite;
    public Sprite gun1;
    public Sprite gun2;

	void Start () {
        CHANGEgUNE = false;
        GunImageSource.gameObject.SetActive(true);
        AmoGun.text = "" + type0BuleColt;
        AmoGun1.text = "" + type1BuleColt;
        // The bar fill is HealthChar / 100, so the default 100 gives a full bar and 50 gives 0.5.
        healthBar.fillAmount = HealthChar / 100;
    }

	void Update () {
        // GameOver is called on every frame while health stays at or below zero.
        if (HealthChar <= 0)
        { Player.this_.GameOver(true);  }
        getClickRightDown();
        getClickLeftDown();
        float ver = Input.GetAxis("Vertical");
        // Movement only happens while the mouse's world point is more than 30.8 units from the
        // player; closer than that, the move animation parameter is set to zero.
        if (Vector3.Distance(Camera.main.ScreenToWorldPoint(Input.mousePosition),transform.position)>30.8f)
        {
        Anim.SetFloat("letmove", Mathf.Abs(ver));
        // Vertical input moves the player along its own x axis, scaled by speedMove and the
        // smoothed frame time.
        transform.Translate(ver * speedMove * Time.smoothDeltaTime, 0, 0);
        } else
        {
            Anim.SetFloat("letmove", 0);
        }
    }

    private void getClickRightDown()
    {
        if (Input.GetButtonDown("Fire2")) {
            if (!CHANGEgUNE)
            {
                GunSprite.sprite = gun2;
                GunImageSource.gameObject.SetActive(false);
                GunImageSource1.gameObject.SetActive(true);
                CHANGEgUNE = true;
                // CountBullets selects the BULLETS prefab, so BULLETS needs at least two entries.
                CountBullets = 1;
                print(CHANGEgUNE);
            } else
            {
                GunSprite.sprite = gun1;
                GunImageSource.gameObject.SetActive(true);
                GunImageSource1.gameObject.SetActive(false);
                CHANGEgUNE = false;
                CountBullets = 0;
                print(CHANGEgUNE);
            }
        }
    }
    private void getClickLeftDown()
    {
        // The cooldown counts down every frame even while the player is not firing, so the first
        // shot after a pause fires at once.
        timeLetShot -= Time.deltaTime;
        if (timeLetShot < 0)
        {
            if (Input.GetMouseButton(0))
            {
                // Only the active gun's counter is checked; when that gun is empty nothing spawns,
                // but the cooldown still resets.
                if (type1BuleColt > 0 && CHANGEgUNE)
                {
                    type1BuleColt--;
                    spawnBulletFire();
                    AmoGun1.text = "" + type1BuleColt;
                } else if (type0BuleColt > 0 && CHANGEgUNE == false) {
                    spawnBulletFire();
                    type0BuleColt--;
                    AmoGun.text = "" + type0BuleColt;
                }
                // With timeRateShot at 0.1, holding the button fires at most about ten shots per
                // second.
                timeLetShot = timeRateShot;

            }

        }



    }
    void spawnBulletFire()
    {
        GameObject bulletFire;
        bulletFire = Instantiate(BULLETS[CountBullets], GunPlace.position,GunPlace.rotation);
        // Gravity is set to zero, so the bullet keeps travelling along the player's right vector,
        // pushed by a force of size powerbullet.
        bulletFire.GetComponent<Rigidbody2D>().gravityScale=0;
        bulletFire.GetComponent<Rigidbody2D>().AddForce(transform.right * powerbullet);

    }



    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.transform.CompareTag("Gift")) {
            // The integer Range excludes its maximum, so giftGun is 0 or 1 with equal odds: 0 adds
            // 10 ammo to the first gun and 1 adds 5 to the second.
            int giftGun = Random.Range(0,2);
            if (giftGun == 0)
            {
                type0BuleColt=type0BuleColt+10;

            }

            if (giftGun == 1)
            {
                type1BuleColt=type1BuleColt+5;
            }
            // Here the texts get a leading "=", while Start and firing write the bare count.
            AmoGun.text = "="+type0BuleColt;
            AmoGun1.text = "="+type1BuleColt;
            Destroy(coll.gameObject);
        }
        if (coll.transform.CompareTag("enemy"))
        {
            // Each enemy contact costs 10 health and destroys the enemy object.
            HealthChar -= 10;
            Destroy(coll.gameObject);
            healthBar.fillAmount = HealthChar / 100;
        }
    }
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.transform.tag == "missile")
        {
            // While the player stays inside a missile trigger, health drains at 5 per second.
            HealthChar -= Time.deltaTime * 5;
            healthBar.fillAmount = HealthChar / 100;
        }
    }
}
