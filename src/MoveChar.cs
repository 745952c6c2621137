using UnityEngine;

public class MoveChar : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }
    void Move()
    {

        // The vertical axis moves along local x. Horizontal mouse motion turns at four times its
        // value.
        float forward = Input.GetAxis("Vertical");
        float turn = -Input.GetAxis("Mouse X");
        turn = turn + turn;

        transform.Rotate(0, 0,turn*2);
        transform.Translate(forward * (Time.deltaTime*10f),0, 0);

    }
}
