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
        MoveChar_();
    }
    void MoveChar_()
    {

        // The vertical axis moves along local x. Horizontal mouse motion turns at four times its
        // value.
        float H = Input.GetAxis("Vertical");
        float V = -Input.GetAxis("Mouse X");
        V = V + V;

        transform.Rotate(0, 0,V*2);
        transform.Translate(H * (Time.deltaTime*10f),0, 0);

    }
}
