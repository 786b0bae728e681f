/*
 * Tutorial trigger volume: each instance holds a step number in noOfTriggers, and when the
 * player's collider enters it, that step shows a timed hint, activates a slope object or unlocks
 * tilt steering. A coroutine or an Invoke hides each hint again after a few seconds. The tilt
 * steps also hide the ad banner until the tilt panel is removed. level_1_complete_camera_show
 * stages a level-complete view with a temporary camera, which destroythat removes five seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityStandardAssets.CrossPlatformInput;

public class TutorialTriggers : MonoBehaviour {

	public int noOfTriggers;
  [HideInInspector]
  public GameObject slope_Lvl2;
 
  /// <summary>
  /// On level index 0, enabling a trigger clears the completed flag and sets the plane speed to 0,
  /// so the tutorial starts from rest.
  /// </summary>
  void OnEnable()
  {
		if(Game_Manager.levelIndex==0)
		{
			Game_Manager.isLevelCompleted = false;
			Game_Manager.instance.planeSpeed=0f;
		}
  }

void OnTriggerEnter(Collider other)
{
	// Only objects tagged Player fire a step, and values of noOfTriggers outside 0 to 5 do
	// nothing.
	if(other.gameObject.tag == "Player" )
	{
		if(noOfTriggers == 0)
		{
			UI_Manager.instance.speedSlider.transform.Find("tutorialLvl1").gameObject.SetActive(true);
			StartCoroutine(hideGameObject(UI_Manager.instance.speedSlider.transform.Find("tutorialLvl1").gameObject,4f));
		}
		else
		if(noOfTriggers == 1)
		{
			slope_Lvl2.SetActive(true);
		}
		else if(noOfTriggers == 2)
		{
			UI_Manager.instance.heightTutorial.SetActive(true);	
			StartCoroutine(hideGameObject(UI_Manager.instance.heightTutorial,5));
		}
		else if(noOfTriggers == 3)
		{
			// Step 3 acts only on level index 0 while the level is not yet complete; it frees all
			// Rigidbody constraints and turns on both tilt axes.
			if(Game_Manager.levelIndex==0 && !Game_Manager.isLevelCompleted)
			{
				UI_Manager.instance.Tilt_leftRight_tutorial.SetActive(true);
                Game_Manager.instance.gamePlay_active_plane.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				Game_Manager.instance.mobileControl.transform.Find("TiltSteerInputV").GetComponent<TiltInput>().isUpDownEnable = true;
				Game_Manager.instance.mobileControl.transform.Find("TiltSteerInputH").GetComponent<TiltInput>().isLeftRightEnable = true;
			
				// Invoke finds the method by its name string, so renaming hide_tiltPanel would
				// stop the timer from calling it.
				Invoke("hide_tiltPanel",5f);
				_ads_manager.Instance.hideBanner();
			}
		}
        else if (noOfTriggers == 4)
        {
            // Step 4 repeats step 3 for level index 1, without the completion check.
            if (Game_Manager.levelIndex == 1)
            {
                UI_Manager.instance.Tilt_leftRight_tutorial.SetActive(true);
                Game_Manager.instance.gamePlay_active_plane.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                Game_Manager.instance.mobileControl.transform.Find("TiltSteerInputV").GetComponent<TiltInput>().isUpDownEnable = true;
                Game_Manager.instance.mobileControl.transform.Find("TiltSteerInputH").GetComponent<TiltInput>().isLeftRightEnable = true;
                Invoke("hide_tiltPanel", 5f);
                _ads_manager.Instance.hideBanner();
            }
            
        }
        else if (noOfTriggers == 5)
        {
            UI_Manager.instance.showMsgTrigger("Follow Blue Checkpoint.");
        }
	}
}
	
IEnumerator hideGameObject( GameObject obj , float time)
{
	yield return new WaitForSeconds(time);
	obj.SetActive(false);
}
   
   void hide_tiltPanel()
   {
	   UI_Manager.instance.Tilt_leftRight_tutorial.SetActive(false);
	   // Shows the banner again once the tilt hint is gone.
	   _ads_manager.Instance._show_admob_Banner(GoogleMobileAds.Api.AdPosition.TopLeft);
   }
   void level_1_complete_camera_show()
   {	 	
	    Game_Manager.isLevelCompleted = true;
		Transform main_plane =	Game_Manager.instance.gamePlay_active_plane.transform;
	   GameObject go = new GameObject("completeCameraObj");
	   // Integer Random.Range excludes the upper bound, so one of the first two camera points is
	   // used and the height offset is 5 to 29; for example, a point at y 10 gives a camera y
	   // between 15 and 39.
	   Vector3 complete_Camera_point = Game_Manager.instance.gamePlay_active_plane.transform.Find("completeCameraPoints").GetChild(Random.Range(0,2)).position;
	   go.transform.position = new Vector3( complete_Camera_point.x, Random.Range(5,30) + complete_Camera_point.y, complete_Camera_point.z);
	   go.transform.rotation = Quaternion.Euler( new Vector3( main_plane.eulerAngles.x , main_plane.eulerAngles.y , main_plane.eulerAngles.z));
	   go.AddComponent<helping_function_myScript>();
	   go.AddComponent<Camera>();
	   go.GetComponent<Camera>().backgroundColor = new Color( 0.619f , 0.6745f , 0.7686f , 0.0196f );
	   go.GetComponent<Camera>().farClipPlane = 80000;
	   Game_Manager.instance.completeParticle_Show(true);
	   // Only triggers whose object name contains collider_water add the water effect under the
	   // plane and play its sound.
	   if(this.name.Contains("collider_water"))//its for the water collider..
	   {
		   GameObject throughWater = Instantiate(Game_Manager.instance.get_waterthroughObj());
		   throughWater.transform.parent = Game_Manager.instance.gamePlay_active_plane.transform;
		   throughWater.transform.localPosition = Vector3.zero;
		   throughWater.transform.localRotation = Quaternion.Euler(new Vector3( 115f , 0 , 0));
		   throughWater.AddComponent<helping_function_myScript>();
		   Sound_Manager.instance.play_WaterThrough_Sound();
		}
		Sound_Manager.instance.play_levelComplete_Sound();
	  	Invoke("destroythat",5f);
   }

   void destroythat()
   {
	   // The lookup is by name, so each call destroys only one object called completeCameraObj.
	   if(GameObject.Find("completeCameraObj") != null)
	   {
		Destroy(GameObject.Find("completeCameraObj"));
	   }
   }
}
