/*
 * Bundles several unrelated scene behaviours in one component and picks which ones run from
 * inspector flags, the object's tag and substrings of its GameObject name. Enabling starts the
 * splash timer, the runway light chase, the balloon reset, shadow tracking or a completion sound.
 * Triggers handle balloon pickup, tutorial prompts and the tornado push, and LateUpdate drives the
 * height readout, the completion camera and the shadow. Most branches reach through
 * Game_Manager.instance, UI_Manager.instance and Sound_Manager.instance, so those must be set
 * before these objects enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.Analytics;
using System;
using UnityEngine.Events;

public class helping_function_myScript : MonoBehaviour {

    /// <summary>
    /// Every LateUpdate raycast of the WheelFront object reuses this.
    /// </summary>
    private RaycastHit hitRaycast;
    [HideInInspector]
    public bool isAccountSplash = false;
    [HideInInspector]
    public bool isShadowObj = false;
    [HideInInspector]
    public bool isStarCompleteSound = false;
    
    [HideInInspector]
    public int tutorialIndex = -1;
    /// <summary>
    /// Holds the running runway light routine, so a second enable can stop it before starting
    /// another.
    /// </summary>
    private IEnumerator coroutine;
    /// <summary>
    /// OnEnable sets this for shadow objects and Start sets it for the completion camera;
    /// LateUpdate reads it in both cases.
    /// </summary>
    private Transform targetPlayer;

    //Force VFU
    float forceSpeed = 100f;

    void OnEnable()
    {
        // A splash object only schedules the scene change and skips every other check.
        if (isAccountSplash)
        {
            StartCoroutine(changeScene());
            return;
        }

        if (name.Contains("runway_lights"))
        {
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
            coroutine = runWayLights();
            StartCoroutine(coroutine);
        }

        if (tag == "airBaloon")
        {
            // Enabling a balloon resets the star collection in Game_Manager and makes the balloon
            // collectible and opaque white again after an earlier pickup.
            Game_Manager.instance.collectStar_reset();
            GetComponent<CapsuleCollider>().enabled = true;
            GetComponent<MeshRenderer>().material.color = Color.white;
        }

        if (isShadowObj)
        {
            // The shadow follows whichever plane is active at enable time. A plane swapped in
            // later is not picked up until the next enable.
            targetPlayer = Game_Manager.instance.gamePlay_active_plane.transform;
        }

        if (isStarCompleteSound)
        {
            Sound_Manager.instance.play_starComplete_Sound();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (tag == "airBaloon")
        {
            if (other.gameObject.tag == "Player")
            {
                // Disabling the collider first stops a second contact from starting another pickup
                // while the balloon is still shrinking.
                GetComponent<CapsuleCollider>().enabled = false;
                StartCoroutine(move_airBaloon());
            }
        }
        else if(name.Contains("tutorial_trigger"))
        {
            if (other.tag == "Player")
            {
                // Tutorial prompts appear only on level index 2. Trigger 1 unlocks every rigidbody
                // axis and turns on both tilt axes before it shows the tilt hint.
                if (Game_Manager.levelIndex== 2 && tutorialIndex == 1)
                {
                    UI_Manager.instance.Tilt_leftRight_tutorial.SetActive(true);
                    Game_Manager.instance.gamePlay_active_plane.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    Game_Manager.instance.mobileControl.transform.Find("TiltSteerInputV").GetComponent<TiltInput>().isUpDownEnable = true;
                    Game_Manager.instance.mobileControl.transform.Find("TiltSteerInputH").GetComponent<TiltInput>().isLeftRightEnable = true;
                    // Invoke finds the method by its string name, so renaming hide_tiltPanel
                    // silently stops the auto-hide after 3 seconds.
                    Invoke("hide_tiltPanel", 3);
                    _ads_manager.Instance.hideBanner();
                }
                else if(Game_Manager.levelIndex == 2 && tutorialIndex == 2)
                {
                    Sound_Manager.instance.play_collectCheckPoint_Sound();
                    UI_Manager.instance.hit_balloon_tutorial.SetActive(true);
                    Invoke("hideBaloonTutorial", 4);
                    _ads_manager.Instance.hideBanner();
                }

                // This runs for any tutorial index other than -1 on any level. The PlayerPrefs
                // flag makes the analytics event fire only once per index on a device.
                if (tutorialIndex != -1 && PlayerPrefs.GetInt("tutorial_Done_" + tutorialIndex, 0) == 0)
                {
                    string key = "tutorial_Done";
                    var data = new Dictionary<string, object>()
                    {
                        {"tutorial",tutorialIndex},

                    };
                    Analytics.CustomEvent(key, data);
                    PlayerPrefs.SetInt("tutorial_Done_" + tutorialIndex, 1);
                }
            }
        }
    }


    //Add Force VFX
    void OnTriggerStay(Collider other)
    {
        if (name.Contains("tornado"))
        {
            if( other.tag == "Player")
            {
                // The force is applied on every physics step while the player stays inside, so the
                // push grows with the time spent in the tornado.
                other.GetComponent<Rigidbody>().AddForce(Vector3.left * forceSpeed);
                other.GetComponent<Rigidbody>().AddTorque(Vector3.left * forceSpeed);
            }
        }
    }

    void hide_tiltPanel()
    {
        // Checking activeSelf skips the hide call when the panel is already closed, for example
        // after the player tapped it away.
        if (UI_Manager.instance.Tilt_leftRight_tutorial.activeSelf)
        {
            UI_Manager.instance.tap_to_hide_leftRight_tutorial();
        }
    }

    void hideBaloonTutorial()
    {
        if (UI_Manager.instance.hit_balloon_tutorial.activeSelf)
        {
            UI_Manager.instance.tap_to_hide_airBaloon_tutorial();
        }
    }


    IEnumerator hide_airBaloon()
    {
        Material mat = GetComponent<MeshRenderer>().material;
        // Steps alpha down by 0.1 per wait, from 1 to about 0, then deactivates the object. Each
        // tiny wait lasts about one frame.
        for (float f = 1f; f >= 0; f -= 0.1f)
        {
            mat.color = new Color(mat.color.r, mat.color.g, mat.color.b, f);
            yield return new WaitForSeconds(0.00001f);
        }
        gameObject.SetActive(false);
    }

    IEnumerator move_airBaloon()
    {
        Vector3 Lastposition = transform.parent.localPosition;
        float LastScale = transform.parent.localScale.x;
        float reduceSize = 500;
        float movingSpeed = 15;
        Transform PlayerFollowObj = Game_Manager.instance.gamePlay_active_plane.transform.Find("BaloonAttract");
        // Shrinks the balloon's parent by 500 on every axis each frame and pulls it up to 15 units
        // toward BaloonAttract. A parent scale of 2000 takes four steps (1500, 1000, 500, 0)
        // before the loop ends.
        while (transform.parent.localScale.x > 1)
        {
            transform.parent.localScale = new Vector3(transform.parent.localScale.x - reduceSize, transform.parent.localScale.y - reduceSize, transform.parent.localScale.z - reduceSize);
            yield return new WaitForSeconds(0f);

            transform.parent.position = Vector3.MoveTowards(transform.parent.position, PlayerFollowObj.position, movingSpeed);
        }

        Sound_Manager.instance.play_collectBaloon_Sound();
        // Restoring the saved local position and scale before deactivating lets the balloon
        // reappear at its original place and size when it is enabled again.
        transform.parent.localPosition = Lastposition;
        transform.parent.localScale = new Vector3(LastScale,LastScale,LastScale);

        Game_Manager.instance.collectStar();

        // Every child under the plane's BaloonAttract object is switched on after each pickup.
        for (int i = 0; i < PlayerFollowObj.childCount; i++)
        {
            PlayerFollowObj.GetChild(i).gameObject.SetActive(true);
        }
        transform.parent.gameObject.SetActive(false);
    }
    void Start()
    {
        if (name.Contains("completeCameraObj"))
        {
            // Needs an object tagged Player in the scene when the completion camera starts.
            targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
            StartCoroutine(destroyMySelf());
        }
        else if (name.Contains("WaterShower"))
        {
            StartCoroutine(destroyMySelfOnly(2.5f));
        }
    }


    void LateUpdate()
    {
        if (name.Contains("WheelFront"))
        {
            if (Physics.Raycast(transform.position, -Vector3.up, out hitRaycast))
            {
                // Reports the distance from the front wheel straight down to the first collider
                // below, less a fixed 1.18 offset.
                UI_Manager.instance.setHeight_gamePlay(hitRaycast.distance - 1.18f);
            }
        }
        else if (name.Contains("completeCameraObj"))
        {
            if (targetPlayer != null)
            {
                transform.LookAt(targetPlayer);
            }
        }
        else if (isShadowObj)
        {
            // Copies the plane's X and Z but keeps the shadow's own height, and turns the shadow
            // with the plane's yaw plus 180 degrees.
            transform.position = new Vector3(targetPlayer.position.x, transform.position.y, targetPlayer.position.z);
            transform.localEulerAngles = new Vector3(270, 0, targetPlayer.localEulerAngles.y + 180);
        }
    }


    void OnDisable()
    {
        // Together with the stop-and-restart in OnEnable, this keeps toggling the lights object
        // from ever leaving two chases running.
        if (coroutine != null)
            StopCoroutine(coroutine);
    }
    /// <summary>
    /// Animates a chase across the children in groups of six. Each child needs a MeshRenderer on
    /// its first child and a Light on its second. Each pass lights positions 2 and 3 of every
    /// group, then 4 and 5, then 0 and 1, 0.7 seconds apart; lit children turn green and the rest
    /// turn gray with their lights off.
    /// </summary>
    IEnumerator runWayLights()
    {
        float waitingTime = 0.7f;
        Color color_1 = Color.green, color_2 = Color.gray, color_3 = Color.gray;
        int currentIndex = 2;
        while (true)
        {
            if (currentIndex == 2)
            {
                // The bounds checks allow a partial last group. With 8 children the second group
                // starts at 6, and only children 6 and 7 are touched.
                for (int i = 0; i < transform.childCount; i = i + 6)
                {
                    transform.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().material.color = color_3;
                    transform.GetChild(i).GetChild(1).GetComponent<Light>().enabled = false;


                    if (i + 1 < transform.childCount)
                    {
                        transform.GetChild(i + 1).GetChild(0).GetComponent<MeshRenderer>().material.color = color_3;
                        transform.GetChild(i + 1).GetChild(1).GetComponent<Light>().enabled = false;


                    }

                    if(i + 2 < transform.childCount)
                    {
                        transform.GetChild(i + 2).GetChild(0).GetComponent<MeshRenderer>().material.color = color_1;
                        transform.GetChild(i + 2).GetChild(1).GetComponent<Light>().enabled = true;
                    }

                    if (i + 3 < transform.childCount)
                    {
                        transform.GetChild(i + 3).GetChild(0).GetComponent<MeshRenderer>().material.color = color_1;
                        transform.GetChild(i + 3).GetChild(1).GetComponent<Light>().enabled = true;
                    }

                    if (i + 4 < transform.childCount)
                    {
                        transform.GetChild(i + 4).GetChild(0).GetComponent<MeshRenderer>().material.color = color_2;
                        transform.GetChild(i + 4).GetChild(1).GetComponent<Light>().enabled = false;
                    }



                    if (i + 5 < transform.childCount)
                    {
                        transform.GetChild(i + 5).GetChild(0).GetComponent<MeshRenderer>().material.color = color_2;
                        transform.GetChild(i + 5).GetChild(1).GetComponent<Light>().enabled = false;

                    }

                }

                // Within one loop pass the currentIndex tests always succeed in the order 2, 1, 0,
                // so the three phases simply repeat.
                currentIndex = 1;
            }
            yield return new WaitForSeconds(waitingTime);
            if (currentIndex == 1)
            {
                for (int i = 0; i < transform.childCount; i = i + 6)
                {
                    transform.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().material.color = color_2;
                    transform.GetChild(i).GetChild(1).GetComponent<Light>().enabled = false;


                    if (i + 1 < transform.childCount)
                    {
                        transform.GetChild(i + 1).GetChild(0).GetComponent<MeshRenderer>().material.color = color_2;
                        transform.GetChild(i + 1).GetChild(1).GetComponent<Light>().enabled = false;

                    }

                    if (i + 2 < transform.childCount)
                    {
                        transform.GetChild(i + 2).GetChild(0).GetComponent<MeshRenderer>().material.color = color_3;
                        transform.GetChild(i + 2).GetChild(1).GetComponent<Light>().enabled = false;
                    }

                    if (i + 3 < transform.childCount)
                    {
                        transform.GetChild(i + 3).GetChild(0).GetComponent<MeshRenderer>().material.color = color_3;
                        transform.GetChild(i + 3).GetChild(1).GetComponent<Light>().enabled = false;

                    }

                    if (i + 4 < transform.childCount)
                    {
                        transform.GetChild(i + 4).GetChild(0).GetComponent<MeshRenderer>().material.color = color_1;
                        transform.GetChild(i + 4).GetChild(1).GetComponent<Light>().enabled = true;

                    }



                    if (i + 5 < transform.childCount)
                    {
                        transform.GetChild(i + 5).GetChild(0).GetComponent<MeshRenderer>().material.color = color_1;
                        transform.GetChild(i + 5).GetChild(1).GetComponent<Light>().enabled = true;


                    }



                }
                currentIndex = 0;
            }
            yield return new WaitForSeconds(waitingTime);
            if (currentIndex == 0)
            {
                for (int i = 0; i < transform.childCount; i = i + 6)
                {
                    transform.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().material.color = color_1;
                    transform.GetChild(i).GetChild(1).GetComponent<Light>().enabled = true;

                    if (i + 1 < transform.childCount)
                    {
                        transform.GetChild(i + 1).GetChild(0).GetComponent<MeshRenderer>().material.color = color_1;
                        transform.GetChild(i + 1).GetChild(1).GetComponent<Light>().enabled = true;
                    }

                    if (i + 2 < transform.childCount)
                    {
                        transform.GetChild(i + 2).GetChild(0).GetComponent<MeshRenderer>().material.color = color_2;
                        transform.GetChild(i + 2).GetChild(1).GetComponent<Light>().enabled = false;

                    }

                    if (i + 3 < transform.childCount)
                    {
                        transform.GetChild(i + 3).GetChild(0).GetComponent<MeshRenderer>().material.color = color_2;
                        transform.GetChild(i + 3).GetChild(1).GetComponent<Light>().enabled = false;

                    }

                    if (i + 4 < transform.childCount)
                    {
                        transform.GetChild(i + 4).GetChild(0).GetComponent<MeshRenderer>().material.color = color_3;
                        transform.GetChild(i + 4).GetChild(1).GetComponent<Light>().enabled = false;

                    }



                    if (i + 5 < transform.childCount)
                    {
                        transform.GetChild(i + 5).GetChild(0).GetComponent<MeshRenderer>().material.color = color_3;
                        transform.GetChild(i + 5).GetChild(1).GetComponent<Light>().enabled = false;


                    }


                }

                currentIndex = 2;

            }
            yield return new WaitForSeconds(waitingTime);


        }
    }

    /// <summary>
    /// Hides the gameplay UI at once and lets the completion camera watch for 3.5 seconds. It then
    /// completes the game and removes this object 0.1 seconds later.
    /// </summary>
    IEnumerator destroyMySelf()
    {
        UI_Manager.instance.hide_gamePlay_panel();
        yield return new WaitForSeconds(3.5f);
        Game_Manager.instance.completeGame();
        yield return new WaitForSeconds(0.1f);
        Destroy(gameObject);
    }

    IEnumerator destroyMySelfOnly(float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(gameObject);
    }

    public void play_swipe_sound()
    {
        Sound_Manager.instance.play_swipe_Sound();
    }

    public void play_popUp_sound()
    {
        Sound_Manager.instance.play_popUp_Sound();
    }

    IEnumerator changeScene()
    {
        yield return new WaitForSeconds(3);
        // LoadScene can find the scene only if it is listed in the build settings under this exact
        // name.
        SceneManager.LoadScene("Ads_Initialization");
    }

    public void disalbe_animation_enable_levelItems()
    {
        // Opens the level stored in Game_Manager.tempIndexUseAfterAnimation, so that value must be
        // set before this runs.
        Game_Manager.instance.showLevel(Game_Manager.tempIndexUseAfterAnimation);
        Game_Manager.instance.enableGamePlayCamera();
        transform.parent.gameObject.SetActive(false);
    }

    public void hide_my_parent()
    {
        transform.parent.gameObject.SetActive(false);
    }
    public void hide_mySelf()
    {
        gameObject.SetActive(false);
    }

    public void tiltInputEnable()
    {
        // Sets a static flag on TiltInput that every instance shares.
        TiltInput.isReadyForLevel1 = true;
    }
}
