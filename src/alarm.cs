using UnityEngine;

/// <summary>
/// Has no behaviour of its own because both methods are empty.
/// </summary>
public class alarm : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
