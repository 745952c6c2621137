/*
 * Runs the item puzzle. Each frame it shows a hint when the player is near an item, E uses the
 * held item and then picks up a nearby one, and the held item is moved to HandPos. item holds the
 * carried item as a code: 1 Cable, 2 Pichgooshty, 3 Achar, 4 Satl, 0 none. An item's ShowInfo flag
 * is set false when it is picked up and true again when it is used. Using items toggles Smoke,
 * Fire, LCD and the damage flags, which healthKid reads through this_. Time stays frozen from
 * Awake until TimeScale is called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. If there are several Players, healthKid reads whichever one woke last.
    /// </summary>
    public static Player this_;
    public Texture2D cursorTexture;
    public CursorMode cursorMode = CursorMode.Auto;
    public Vector2 hotSpot = Vector2.zero;
    public Image Gameover;

    //Fuse
    public Transform Fuse;
    public GameObject FuseInfo;
    private bool FuseShowInfo = true;
    //Cable
    public Vector3 CablePosition;
    public Quaternion CableRotation;
    public Transform Cable;
    public GameObject Cablefo;
    private bool CableShowInfo = true;
    private bool CableShow = true;
    /// <summary>
    /// Stays true until the cable is first picked up. While true, the cable's hint and pickup range
    /// is 14 instead of 7.
    /// </summary>
    private bool CableInFirst = true;
    //Pichgooshty
    public Transform Pichgooshty;
    public GameObject PichgooshtyInfo;
    private bool PichgooshtyShowInfo = true;
    private bool PichgooshtyShow = true;
    //Achar
    public Transform Achar;
    public GameObject AcharInfo;
    private bool AcharShowInfo = true;
    private bool AcharShow = true;
    //Satl
    public Transform bl, tr;
    public Transform Satl;
    public GameObject SatlInfo;
    private bool SatlShowInfo = true;
    private bool SatlShow = true;
    /// <summary>
    /// Set when Satl is used inside the bl–tr rectangle. Putting out the fire requires it.
    /// </summary>
    private bool SatlFull;
    //Ground
    public GameObject GroundMat;
    public GameObject Car;

    public bool DamageSmoke = true;
    public bool DamagFire = false;

    //Fire & Smoke
    public GameObject Fire;
    public GameObject Smoke;

    public GameObject LCD;

    public int item;
    /// <summary>
    /// Holds the item used earlier in this E press. The pickup checks skip it, so an item just used
    /// is not grabbed again in the same press. It is cleared at the end of Update.
    /// </summary>
    public int lastitem;
    public Transform HandPos;
    public void GameOver(bool isPlayer)
    {

        // A timeScale of 0 stops movement that uses deltaTime and pauses WaitForSeconds
        // coroutines.
        Time.timeScale = 0;
        Gameover.gameObject.SetActive(true);
    }

    void Awake()
    {
        //Lock Game
        Time.timeScale = 0;

        //Turn Off The LCD
        LCD.gameObject.SetActive(false);

        this_ = this;

        //Smoke True and Fire Flase iF is the first to Start
        DamageSmoke = true;
        DamagFire = false;



        //Cable Position and Rotat
        CablePosition = Cable.position;
        // Saved so turnOnFire can put the cable back at its starting spot.
        CableRotation = Cable.rotation;
    }
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        //Custom Cursor
        Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
        //Fuse KEY When Distance Of His Place 
        FuseInfo.SetActive(FuseShowInfo && Vector3.Distance(transform.position, Fuse.position) < 7);
        //Pichgoshty KEY When Distance Of His Place 
        if (PichgooshtyShow)
        {
            PichgooshtyInfo.SetActive(PichgooshtyShowInfo && Vector3.Distance(transform.position, Pichgooshty.position) < 7);
        }
        //Achar KEY When Distance Of His Place 
        if (AcharShow)
        {
            AcharInfo.SetActive(AcharShowInfo && Vector3.Distance(transform.position, Achar.position) < 7);
        }
        //Satl KEY When Distance Of His Place 
        if (SatlShow)
        {
            SatlInfo.SetActive(SatlShowInfo && Vector3.Distance(transform.position, Satl.position) < 7);
        }
        //Cable KEY When Distance Of His Place 
        if (CableShow)
        {
            Cablefo.SetActive(CableShowInfo && Vector3.Distance(transform.position, Cable.position) < (CableInFirst ? 14 : 7));
        }
        //if Player Press Key E to use or pick up an item
        if (Input.GetKeyDown(KeyCode.E))
        {

            // Using runs before picking up. Every case clears item, so E always releases the held
            // item even when its target is out of range, and it stays where the hand last put it.
            if (item != 0)
            {
                lastitem = item;
                switch (item)
                {
                    case 1:
                        if (Vector3.Distance(transform.position, Fuse.position) < 7)
                        {
                            FuseShowInfo = false;
                            // The assignment inside the call sets CableShow false while hiding the
                            // cable, which stops its hint and pickup checks.
                            Cable.gameObject.SetActive(CableShow = false);
                            GroundMat.GetComponent<SpriteRenderer>().gameObject.SetActive(true);
                            Car.GetComponent<SpriteRenderer>().gameObject.SetActive(true);
                            LCD.SetActive(true);
                            if (Smoke.activeSelf == true)
                            {
                                // While Smoke is still active, fixing the fuse starts turnOnFire,
                                // which undoes this result and lights the fire. Only case 3 turns
                                // Smoke off.
                                StartCoroutine(turnOnFire());
                            }
                        

                        }
                        // Releases the cable from the hand whether or not it reached the fuse.
                        CableShowInfo = true;
                        this.item = 0;
                        break;
                    case 2:
                        PichgooshtyShowInfo = true;
                        print(Vector3.Distance(transform.position, LCD.transform.localPosition));
                        // Compares the player's world position with the LCD's local position,
                        // using a 78-unit limit.
                        if (Vector3.Distance(transform.position, LCD.transform.localPosition) < 78)
                        {
                            LCD.SetActive(false);
                            Pichgooshty.gameObject.SetActive(PichgooshtyShow = false);
                        }
                        this.item = 0;
                        break;
                    case 3:
                        AcharShowInfo = true;
                        // Achar works only within 10 units of the smoke and while the fire is out.
                        // Success clears both damage flags, so healthKid stops losing health.
                        if (Vector3.Distance(transform.position, Smoke.transform.position) < 10 && Fire.activeSelf == false)
                        {
                            Achar.gameObject.SetActive(AcharShow = false);
                            Smoke.SetActive(false);
                            DamageSmoke = false;
                            DamagFire = false;
                        }
                        this.item = 0;
                        break;
                    case 4:
                        SatlShowInfo = true;
                        
                        print(Vector3.Distance(transform.position, Fire.transform.position));
                        // Satl's position here is HandPos from the previous frame's follow step.
                        // If it lies inside the bl–tr rectangle, Satl becomes full and its sprite
                        // is hidden.
                        if (Satl.position.x >= bl.position.x && Satl.position.x <= tr.position.x && Satl.position.y >= bl.position.y && Satl.position.y <= tr.position.y)
                        {
                            Satl.GetComponent<SpriteRenderer>().enabled = false;
                            SatlFull = true;
                        }
                        else if (Vector3.Distance(transform.position, Fire.transform.position) < 12 && Fire.activeSelf == true && SatlFull == true)
                        {
                            // Putting out an active fire within 12 units needs a full Satl. It
                            // empties Satl and turns smoke damage back on.
                            Satl.GetComponent<SpriteRenderer>().enabled = true;
                            SatlFull = false;
                            Fire.SetActive(false);
                            DamageSmoke = true;
                            DamagFire = false;
                        }
                        this.item = 0;
                        break;
                   default:
                        this.item = 0;
                        break;
                }
            }
            // The pickup checks run in this order, and at most one succeeds per press. Satl has no
            // Show flag, so it can always be picked up again.
            if (lastitem != 1 && CableShow && Vector3.Distance(transform.position, Cable.position) < (CableInFirst ? 14 : 7))
            {
                CableShowInfo = false;
                CableInFirst = false;
                item = 1;
            }
            else
            if (lastitem != 2 && PichgooshtyShow && Vector3.Distance(transform.position, Pichgooshty.position) < 7)
            {
                PichgooshtyShowInfo = false;
                item = 2;
            }
            else
           if (lastitem != 3 && AcharShow && Vector3.Distance(transform.position, Achar.position) < 7)
            {
                AcharShowInfo = false;
                item = 3;
            }
            else if (lastitem != 4 && Vector3.Distance(transform.position, Satl.position) < 7)
            {
                SatlShowInfo = false;
                item = 4;
            }
        }
       //Held item follows the hand
        if (CableShowInfo == false)
        {
            // Only the first item in this chain whose ShowInfo flag is false follows the hand.
            Cable.position = HandPos.position;
            Cable.rotation = HandPos.rotation;
        }
        else if (PichgooshtyShowInfo == false)
        {
            Pichgooshty.position = HandPos.position;
            Pichgooshty.rotation = HandPos.rotation;
        }
        else if (AcharShowInfo == false)
        {
            Achar.position = HandPos.position;
            Achar.rotation = HandPos.rotation;
        }
        else if (SatlShowInfo == false)
        {
            Satl.position = HandPos.position;
            Satl.rotation = HandPos.rotation;
        }
        lastitem = 0;
    }
    IEnumerator turnOnFire()
    {
       
        // WaitForSeconds uses scaled time, so the delay does not advance while timeScale is 0.
        yield return new WaitForSeconds(0.15f);
        Fire.SetActive(true);
        DamagFire = true;
        DamageSmoke = false;
        // Undoes the fuse result: hides GroundMat and Car, puts the cable back at its saved spot
        // with the wider first range, and shows the fuse hint again.
        GroundMat.GetComponent<SpriteRenderer>().gameObject.SetActive(false);
        Car.GetComponent<SpriteRenderer>().gameObject.SetActive(false);
        CableShow = true;
        Cable.gameObject.SetActive(true);
        Cable.position = CablePosition;
        Cable.rotation = CableRotation;
        CableInFirst = true;
        FuseShowInfo = true;
        LCD.SetActive(false);


    }
    //System Buttons
    public void MenuBack()
    {
        // Loads build index 0. menumanag.StartButtun loads index 1.
        SceneManager.LoadScene(0);
    }
    public void TimeScale()
    {
        // Unfreezes the time that Awake or GameOver set to 0.
        Time.timeScale = 1;
    }

   
}
