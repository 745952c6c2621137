using UnityEngine;
using UnityEngine.UI;

public class healthKid : MonoBehaviour
{
    public Image HealthbarKid;
    public float HealthKid = 100;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //When Player Come to Smoke
        if (Player.this_.DamageSmoke == true)
        {
            // Smoke drains a third of a point per second, so a full 100 lasts 300 seconds.
            HealthKid -= Time.deltaTime/3;
            HealthbarKid.fillAmount = HealthKid / 100;
        }
        //When Player Come to Fire
        else if (Player.this_.DamagFire == true)
        {
            // Fire drains one point per second, three times the smoke rate.
            HealthKid -= Time.deltaTime;
            HealthbarKid.fillAmount = HealthKid / 100;
        }
        //GameOver
        if (HealthKid <= 0)
        {
            Player.this_.GameOver(false);
        }
    }
    //when player Triger to Enemy
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.transform.tag == "enemy")
        {
            print("Ok");
            // Each enemy contact costs 5 points, a twentieth of the bar.
            HealthKid -= 5;
            HealthbarKid.fillAmount = HealthKid / 100;
        }
    }
}
