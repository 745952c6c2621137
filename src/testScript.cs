/*
 * Every frame, turns the object about z to face the mouse by taking the angle from the mouse to
 * the object and subtracting 180.
 */
using UnityEngine;

public class testScript : MonoBehaviour {

	private Vector3 NewPos;
    public bool letMove = false;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        rotationToMousePosition();
    }
    void rotationToMousePosition()

    {
        // The screen point gets a z of 100 before conversion, placing it 100 units in front of the
        // camera; only its x and y are used afterwards.
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition + Vector3.forward * 100);
        float angleTarget = AngleBetweenPoint(transform.position, mousePos);
        // AngleBetweenPoint gives the direction from the mouse to the object, so subtracting 180
        // turns local x toward the mouse.
        transform.rotation = Quaternion.Euler(0, 0, angleTarget - 180);

    }
    float AngleBetweenPoint(Vector2 a, Vector2 b)
    {
        return Mathf.Atan2(a.y -b.y, a.x - b.x) * Mathf.Rad2Deg;
    }
}
