using UnityEngine;

public class ScrollUV : MonoBehaviour
{
    public float scrollSpeed_X = 0.5f;
    public float scrollSpeed_Y = 0.5f;
    // Use this for initialization
    public void Main()
    {
    }
    // Update is called once per frame
    public void Update()
    {
        // The offset comes from scaled total time, so scrolling halts while timeScale is 0.
        float offset_X = Time.time * scrollSpeed_X;
        float offset_Y = Time.time * scrollSpeed_Y;
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset_X, offset_Y);
    }
}
