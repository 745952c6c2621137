/*
 * Menu button handlers. They set bools on the StartAnim and Creadetbuttun animators to open and
 * close their panels, and StartButtun loads build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menumanag : MonoBehaviour
{
    public Animator StartAnim;
    public Animator Creadetbuttun;
    public Animator ExitButtun;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
      
       
    }
    public void StartAnim_() {
        print("fo");
        StartAnim.SetBool("startButtun",true);
    }
    public void Start_CloseAnim_() {
         StartAnim.SetBool("startButtun", false);
    }
    public void StartButtun()
    {
    
        SceneManager.LoadScene(1);
       
    }
    public void CreadetAnim_()
    {
        Creadetbuttun.SetBool("CreadetOpen", true);
    }
    public void Creadet_CloseAnim_()
    {
        Creadetbuttun.SetBool("CreadetOpen", false);
    }
   
}
