using UnityEngine;

public class destroy : MonoBehaviour
{

    public void Main()
    {

    }
    // Use this for initialization
    public void Start()
    {

        // Removes whatever object carries this seven seconds after it starts.
        Destroy(gameObject, 7);
    }

    // Update is called once per frame
    public void Update()
    {

    }
}
