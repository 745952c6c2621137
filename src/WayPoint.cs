/*
 * Picks a random route object by tag and returns its child transforms as waypoints. The highLevel
 * flag selects the "way2" tag instead of "way".
 */
using UnityEngine;
using Pathfinding;

public class WayPoint : MonoBehaviour {

	void Awake () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public static Transform RandomWay(bool highLevel)
    {
        Transform foundWay ;
        GameObject[] ways;
        GameObject[] ways2;

        ways = GameObject.FindGameObjectsWithTag("way");
        ways2 = GameObject.FindGameObjectsWithTag("way2");
        int indexWay;
        if (highLevel)
        {
            // The integer Range excludes Length, so the index runs from 0 to Length minus 1.
            indexWay = Random.Range(0, ways2.Length);
            foundWay = ways2[indexWay].transform;

        } else
        {
            indexWay = Random.Range(0, ways.Length);
            foundWay = ways[indexWay].transform;
        }
       
        

        return foundWay;
    }
    public static Transform[] Point(bool highLevel)
    {
        Transform waytransform = WayPoint.RandomWay(highLevel);
        Transform[] wayPoint = new Transform[waytransform.childCount];

        for (int i = 0; i < wayPoint.Length; i++)
        {
            // Children are copied in hierarchy order, and that order becomes the waypoint order.
            wayPoint[i] = waytransform.GetChild(i);
        }
        return wayPoint;
    }
}
