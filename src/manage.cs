/*
 * Runs the wave timer. Every 60 seconds of scaled time, CreateEnemy spawns a wave at random
 * children of "Place" and makes the next wave 5 enemies larger. Once, 1.5 seconds into level 1, it
 * switches the scene to its dark state.
 */
using UnityEngine;
using UnityEngine.UI;

public class manage : MonoBehaviour
{
    public Text LevelText;
    private int level;
    public int maxCreateEnemy;
    public GameObject Enemey;
    public GameObject[] PlaceInstant;

    public GameObject GroundMat;
    public GameObject pointLiteChar;
    public GameObject Car;
    public GameObject pointLiteElectricBoX;
    public GameObject LCD;

    public float timeStartNextLevel = 60;
    private bool LetDark = false;
    private bool FirstDark = false;
    // Use this for initialization
    void Start()
    {

        // The children of "Place" become spawn points in child order. Early waves pick indexes 0
        // to 4, so at least five children are needed.
        PlaceInstant = new GameObject[GameObject.Find("Place").transform.childCount];
        for (int i = 0; i < PlaceInstant.Length; i++)
        {
            PlaceInstant[i] = GameObject.Find("Place").transform.GetChild(i).gameObject;
        }
        level = 1;
        maxCreateEnemy = 5;
    }

    // Update is called once per frame
    void Update()
    {
        // level starts at 1 and rises after each wave, so the text reads Level 0 before the first
        // wave.
        LevelText.text = "Level " + (level - 1).ToString(); 
        timeStartNextLevel -= Time.deltaTime;
        // timeStartNextLevel starts at 60, so this fires 1.5 seconds in. FirstDark limits the
        // block below to one run.
        if (timeStartNextLevel < 58.5f && level == 1)
        {
            LetDark = true;
        }
        if (timeStartNextLevel < 0)
        {
            
            CreateEnemy();
            timeStartNextLevel = 60;
        }
        if (LetDark == true && FirstDark == false)
        {
            GroundMat.transform.parent.GetComponent<Animator>().enabled = false;
            GroundMat.GetComponent<SpriteRenderer>().gameObject.SetActive(false);
            Car.GetComponent<SpriteRenderer>().gameObject.SetActive(false);
            pointLiteChar.gameObject.SetActive(true);
            pointLiteElectricBoX.gameObject.SetActive(true);
            LetDark = false;
            LCD.SetActive(false);
            FirstDark = true;
        }

    }
    int placeCount;
    public void CreateEnemy()
    {
        print(level);
        // Levels 1 and 2 use the first five places, and levels above 3 use all of them. At level 3
        // neither branch runs, so placeCount keeps 5 from the previous call.
        if (level < 3)
        {
            placeCount = 5;
        }
        else if (level > 3)
        {
            placeCount = PlaceInstant.Length;
        }
        for (int i = 0; i < maxCreateEnemy; i++)
        {
            int place = Random.Range(0, placeCount);
            GameObject enemy = Instantiate(Enemey, PlaceInstant[place].transform.position, transform.rotation);
            // A place past index 4 sends the enemy on the high-level route.
            if (place > 4)
            {
                enemy.GetComponent<NewBehaviourScript>().setType(true);
            }
            else enemy.GetComponent<NewBehaviourScript>().setType(false);
        }
        level++;
        // Wave sizes go 5, 10, 15 and so on.
        maxCreateEnemy += 5;

    }
}
