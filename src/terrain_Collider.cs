/*
 * Crash handler for terrain: when the player plane collides, it swaps the plane for a
 * destroyed-plane prefab and an explosion, hides the gameplay panel, logs failure analytics and
 * shows the fail panel 0.7 seconds later. The static destroyedPlane makes only the first crash
 * count until hide_destroyedPlane or OnEnable clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class terrain_Collider : MonoBehaviour {
	void OnEnable()
	{
		destroyedPlane = null;
	}
	void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            fail_call(collision.gameObject);
        }
        else if(collision.gameObject.tag == "planeCollider")
        {
            // A planeCollider hit resolves to its grandparent, the plane's root object, and that
            // root is what gets hidden.
            fail_call(collision.gameObject.transform.parent.parent.gameObject);
        }
    }

    private void fail_call(GameObject hideObj)
    {
        if(destroyedPlane == null)
        {
            Sound_Manager.instance.play_destroyPlane_Sound();
            destroyedPlane =  Instantiate(Game_Manager.instance.destroyed_plane[Game_Manager.instance.aeroplaneIndex], hideObj.transform.position, hideObj.transform.rotation);
            UI_Manager.instance.hide_gamePlay_panel();
            Instantiate(Game_Manager.instance.getExplosion(), hideObj.transform.position, hideObj.transform.rotation);

            // The coroutine runs on this collider, so deactivating the plane on the next line does
            // not stop it.
            StartCoroutine(failShowLater());
            hideObj.SetActive(false);
            // Fires once per level: for levelIndex 2 the key is level_fail_individual_3 and the
            // event reports fail as 3.
            if (PlayerPrefs.GetInt("level_fail_individual_"+(Game_Manager.levelIndex+1),0) == 0)
            {
                string firstFailEventName = "level_fail_individual";
                Dictionary<string, object> parameterOne = new Dictionary<string, object>();
                parameterOne.Add("fail", (Game_Manager.levelIndex+1));
                UnityEngine.Analytics.Analytics.CustomEvent(firstFailEventName, parameterOne);
                PlayerPrefs.SetInt("level_fail_individual_"+(Game_Manager.levelIndex+1),1);

            }

            // Logged on every failure, with the analytics version string appended to the event
            // name.
            string eventName = "Level_Fail"+UI_Manager.instance.analyticsVersionString;
            Dictionary<string, object> para = new Dictionary<string, object>();
            para.Add("fail", (Game_Manager.levelIndex+1));
            UnityEngine.Analytics.Analytics.CustomEvent(eventName, para);
        }
    }
   public static GameObject destroyedPlane = null;
   IEnumerator failShowLater()
   {
        yield return new WaitForSeconds(.7f);
        UI_Manager.instance.show_fail_panel();
        Sound_Manager.instance.play_levelFail_Sound();
   }
   public static void hide_destroyedPlane()
   {
        if(destroyedPlane != null)
        {
            Destroy(destroyedPlane);
            destroyedPlane = null;
        }
   }
}
