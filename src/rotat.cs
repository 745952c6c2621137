/*
 * Rotates the object about z every frame so that its local x axis points at the mouse's world
 * position.
 */
using UnityEngine;

public class rotat : MonoBehaviour {

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        facemouse();

    }

    void facemouse()
    {
        Vector3 mousePosition = Input.mousePosition;
        mousePosition = Camera.main.ScreenToWorldPoint (mousePosition);
        Vector2 direction = new Vector2(mousePosition.x - transform.position.x, mousePosition.y - transform.position.y);
        // Atan2 gives the angle from the +x axis in radians; for example, a mouse straight above
        // the object gives 90 degrees.
        transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
    }
}
