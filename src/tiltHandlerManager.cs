using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class tiltHandlerManager : MonoBehaviour 
{
    void OnEnable()
    {
        if (transform.parent.GetComponent<UnityEngine.UI.Slider>().value > 17) //checking parent tilt ange  if over 17 then flip background because pivot is down..
        {
            transform.GetChild(0).GetComponent<Animator>().SetBool("isTop", true);
        }
        else
        {
            transform.GetChild(0).GetComponent<Animator>().SetBool("isTop", false);
        }       
    }
}
