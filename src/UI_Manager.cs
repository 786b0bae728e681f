/*
 * Runs the game's screen flow: every panel is a GameObject toggled by small show_ and hide_
 * methods. Button handlers chain those toggles with calls into Game_Manager, Sound_Manager,
 * Prefrences and _ads_manager to move between the menu, garage, level selection, gameplay, pause,
 * fail and complete screens. A lazily found static instance lets other scripts reach this object,
 * and Update maps the Escape key onto the handler of whichever panel is in front. Starting,
 * restarting or advancing a level repeats one reset sequence before play resumes. On completion,
 * stars are scored, coin counters are animated in coroutines that save the totals when they
 * finish, and pause and fail counters space out interstitial ad calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;
using System.Diagnostics;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Vehicles.Aeroplane;
using UnityStandardAssets.Utility;
using System;

/// <summary>
/// Panel and widget references are public but hidden in the Inspector. Start and the handlers use
/// them directly, so each one must be assigned before Start runs or the first SetActive or text
/// write throws.
/// </summary>
public class UI_Manager : MonoBehaviour {
    [HideInInspector]
    public GameObject Menu_panel;
    [HideInInspector]
    public GameObject Garaj_panel;
    [HideInInspector]
    public GameObject InApp_panel;
    [HideInInspector]
    public GameObject Complete_panel;
    [HideInInspector]
    public GameObject Fail_panel;
    [HideInInspector]
    public GameObject Pause_panel;
    [HideInInspector]
    public GameObject Quit_panel;
    [HideInInspector]
    public GameObject LevelSelection_panel;
    [HideInInspector]
    public GameObject GamePlay_panel;
    [HideInInspector]
    public GameObject Loading_panel;
    [HideInInspector]
    public GameObject Skip_panel;
    [HideInInspector]
    public GameObject Tilt_panel;
    [HideInInspector]
    public GameObject RateUS_panel;
    [HideInInspector]
    public GameObject noRewarded_panel;
    [HideInInspector]
    public GameObject completeAllLevels_panel;
    [HideInInspector]
    public GameObject holdYourMobile_panel;
    [HideInInspector]
    public GameObject Tilt_leftRight_tutorial;
    [HideInInspector]
    public GameObject hit_balloon_tutorial;
    [HideInInspector]
    public GameObject tutorial_slider;
    [HideInInspector]
    public GameObject target_panel;

    private bool speederLvl1;
    // Garaj Panel
    [HideInInspector]
    public Image maxSpeed;
    [HideInInspector]
    public Text speedTxt;
    [HideInInspector]
    public Image handling;
    [HideInInspector]
    public Text handlingTxt;
    [HideInInspector]
    public Image weight;
    [HideInInspector]
    public Text weightTxt;
    [HideInInspector]
    public GameObject next_or_unlock_btn;
    /// <summary>
    /// Only change_info_on_touch reads these; it turns each animator's GameObject on or off as a
    /// group.
    /// </summary>
    [HideInInspector]
    public Animator[] movingTouchAnimation;

    // GamePlay Panel
    [HideInInspector]
    public Slider heightSlider;
    [HideInInspector]
    public Slider speedSlider;

    /// <summary>
    /// Filled in Start by walking the height slider's handle hierarchy, and written by
    /// setHeight_gamePlay on every height update.
    /// </summary>
    Text heightSliderTxt;
    /// <summary>
    /// update_all_coin_txt writes the same coin total into every entry, so any number of coin
    /// labels on different panels stay in step.
    /// </summary>
    [HideInInspector]
    public Text[] coinText;
    [HideInInspector]
    public Text[] starText;

    [HideInInspector]
    public GameObject levelCompleteStarParent;
    /// <summary>
    /// Indexed directly by Game_Manager.levelIndex and by Levels.unlockLevels, and each element
    /// must carry a Levels component. Any index used elsewhere has to stay within this array's
    /// length.
    /// </summary>
    [HideInInspector]
    public GameObject[] levelParentUI;
    [HideInInspector]
    public Text speedFlyingTxt;
    [HideInInspector]
    public Transform speedNeedle;
    [HideInInspector]
    public Text targetDistance;
    /// <summary>
    /// Assigned in AssignRefrence from the gameplay panel's booster button. Its first child holds
    /// the Text that boosterEnable and boosterDisable switch between x2 and x1.
    /// </summary>
    GameObject boosterRotateObj;
    [HideInInspector]
    public GameObject msgTriggerObj;
    [HideInInspector]
    public GameObject selectOrLockObj;
    [HideInInspector]
    public Transform garajPlaneParent;

    // level selection panel
    [HideInInspector]
    public Image[] dotedLinesObj_lvlSelection;
    [HideInInspector]
    public Text lvl_heading, lvl_star_1, lvl_star_2, lvl_star_3, lvl_description;

    [HideInInspector]
    public SmoothFollow targetBG;

    [HideInInspector]
    public starFxController starObj;
    //extra shortcut
    public static bool brakbool = false;

    /// <summary>
    /// Backing field for the instance property. It stays null until the first access finds the
    /// scene's UI_Manager.
    /// </summary>
    static UI_Manager Instance;
    [HideInInspector]
    public string analyticsVersionString = string.Empty;
    public static UI_Manager instance {
        get {
            // Lazy lookup: the first access searches the scene with FindObjectOfType, and later
            // accesses reuse the cached reference. If no active UI_Manager exists, the property
            // returns null.
            if(Instance == null) {
                Instance = FindObjectOfType<UI_Manager>();
            }
            return Instance;
        }
    }
    [HideInInspector]
    public Button shareBtn;
    public GameObject heightTutorial;
    /// <summary>
    /// Static flags survive scene changes, so they are reset here each time the component is
    /// enabled rather than relying on field initializers.
    /// </summary>
    void OnEnable() {
        speederLvl1 = true;
        brakbool = false;
    }
    // Use this for initialization
    void Start() {
        UnityEngine.Analytics.Experimental.AnalyticsEvent.GameStart();
        // With an Android versionCode of 12 this becomes _VC_12, so level start events are sent as
        // level_start_VC_12.
        analyticsVersionString = "_VC_" + GetVersionCode();
        starting_UI();
        // The lookup follows exact child names under the slider. If any of these children is
        // renamed, Find returns null and the chained call throws.
        heightSliderTxt = heightSlider.transform.Find("Handle Slide Area").Find("Handle").Find("HandleTxt").GetComponent<Text>();
        _ads_manager.Instance.hideBanner();
    }

    void Update() {
        // Back handling checks panels in priority order, and only the first active match runs.
        // Overlays such as InApp, noRewarded and Quit are tested before their base panel, so one
        // press closes the topmost layer first.
        if(Input.GetKeyUp(KeyCode.Escape)) { // go to last viewed panel
            if(Menu_panel.activeSelf) {

                if(InApp_panel.activeSelf) {
                    if(noRewarded_panel.activeSelf) {
                        okBtnClicked_noRewarded();
                    }
                    else {
                        backBtnClicked_inApp();
                    }
                }
                else if(Quit_panel.activeSelf) {
                    noBtnClicked_quit();
                }
                else {
                    quitBtnClicked_menu();
                }
            }
            else if(Garaj_panel.activeSelf) {
                if(InApp_panel.activeSelf) {
                    if(noRewarded_panel.activeSelf) {
                        okBtnClicked_noRewarded();
                    }
                    else {
                        backBtnClicked_inApp();
                    }
                }
                else {
                    backBtnClicked_garaj();
                }
            }
            else if(LevelSelection_panel.activeSelf) {
                if(InApp_panel.activeSelf) {
                    if(noRewarded_panel.activeSelf) {
                        okBtnClicked_noRewarded();
                    }
                    else {
                        backBtnClicked_inApp();
                    }
                }
                else {
                    backBtnClicked_levelSelection();
                }
            }
            else if(GamePlay_panel.activeSelf) {
                // During gameplay, each press closes one overlay (target, tilt, tutorials,
                // hold-your-mobile) before a press on the bare gameplay panel finally pauses.
                if(target_panel.activeSelf) {
                    hide_target_panel();
                }
                else if(Tilt_panel.activeSelf) {
                    hideThisGameObject(Tilt_panel);
                }
                else if(Tilt_leftRight_tutorial.activeSelf) {
                    hideThisGameObject(Tilt_leftRight_tutorial);
                }
                else if(hit_balloon_tutorial.activeSelf) {
                    hideThisGameObject(hit_balloon_tutorial);
                }
                else if(holdYourMobile_panel.activeSelf) {
                    hide_holdYourMobile_panel();
                }
                else {
                    pauseBtnClicked_gamePlay();
                }
            }
            else if(Skip_panel.activeSelf) {
                skipBtnClicked_skip();
            }
            else if(RateUS_panel.activeSelf) {
                laterBtnClicked_rateUs();
            }
            else if(Complete_panel.activeSelf) {
                menuBtnClicked_complete();
            }
            else if(completeAllLevels_panel.activeSelf) {
                okBtnClicked_completeAllLevel();
            }
            else if(Fail_panel.activeSelf) {
                menuBtnClicked_fail();
            }
            else if(Pause_panel.activeSelf) {
                resumeBtnClicked_pause();
            }
        }
    }
    /// <summary>
    /// Opens the store listing built from this app's package identifier, then stores rateUs = 1 in
    /// PlayerPrefs so the choice persists between runs.
    /// </summary>
    public void rateUsBtnClicked_menu() {
        Sound_Manager.instance.play_buttonClick_Sound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        PlayerPrefs.SetInt("rateUs", 1);
    }
    public void shareBtnClicked_menu() {
        Sound_Manager.instance.play_buttonClick_Sound();
        Game_Manager.instance.share_thisGame();
    }
    /// <summary>
    /// Shows the quit confirmation, and after a 0.4 s delay shows a smart banner at the top of the
    /// screen.
    /// </summary>
    public void quitBtnClicked_menu() {
        show_quit_panel();
        hide_gamePlay_panel();
        Sound_Manager.instance.play_buttonClick_Sound();
        StartCoroutine(quitAd_delay());
    }
    /// <summary>
    /// WaitForSeconds runs on scaled time. The menu path keeps Time.timeScale at 1 through
    /// show_menu_panel, so this delay does elapse.
    /// </summary>
    IEnumerator quitAd_delay() {
        yield return new WaitForSeconds(0.4f);
        _ads_manager.Instance._show_admob_Banner_Smart(AdPosition.Top);
    }

    /// <summary>
    /// Reads the version code through JNI: it takes the current Unity activity, gets its
    /// PackageManager, asks for the PackageInfo of its own package name with flags 0 (no extra
    /// data), and returns that object's versionCode field.
    /// </summary>
    private static int GetVersionCode() {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
        string packageName = currentActivity.Call<string>("getPackageName");
        // Get PackageInfo object.
        AndroidJavaObject packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", packageName, 0);
        // Acquire the versionCode field
        return packageInfo.Get<int>("versionCode");
    }

    /// <summary>
    /// Moves from the main menu to the garage and hides the banner ad.
    /// </summary>
    public void playBtnClicked_menu() {
        hide_menu_panel();
        show_garaj_panel();
        Sound_Manager.instance.play_buttonClick_Sound();
        _ads_manager.Instance.hideBanner();
    }
    public void inAppBtnClicked() {
        show_inApp_panel();
        Sound_Manager.instance.play_buttonClick_Sound();
    }
    public void backBtnClicked_garaj() {
        hide_garaj_panel();
        show_menu_panel();
        Sound_Manager.instance.play_buttonClick_Sound();
        _ads_manager.Instance.hideBanner();
    }
    /// <summary>
    /// For the plane slot at planeIndex, shows or hides its coin icon and price text. It also swaps
    /// next_or_unlock_btn's children: child 0 (next) is shown when the price is hidden, and child 1
    /// (unlock) when it is shown. The price is read from the same child index under
    /// garajAeroplaneParent, so both parents must list planes in the same order. For example,
    /// planePriceShow(true, 2) shows slot 2's price and the unlock button.
    /// </summary>
    public void planePriceShow(bool isShown, int planeIndex) {
        garajPlaneParent.GetChild(planeIndex).Find("coinIcon").gameObject.SetActive(isShown);
        garajPlaneParent.GetChild(planeIndex).Find("Text").gameObject.SetActive(isShown);
        next_or_unlock_btn.transform.GetChild(0).gameObject.SetActive(!isShown);
        next_or_unlock_btn.transform.GetChild(1).gameObject.SetActive(isShown);
        garajPlaneParent.GetChild(planeIndex).Find("Text").GetComponent<Text>().text = Game_Manager.instance.garajAeroplaneParent.transform.GetChild(planeIndex).GetComponent<Aero_Plane>().unlock_price.ToString();
    }

    /// <summary>
    /// One button serves two purposes. An unlocked plane is upgraded, and a locked plane is
    /// unlocked. In both branches isPurchasePossible is asked first, and nothing changes when it
    /// returns false.
    /// </summary>
    public void upgradeBtnClicked() {
        if(Game_Manager.instance.garaj_active_plane.GetComponent<Aero_Plane>().isLock == false) {
            if(Game_Manager.instance.isPurchasePossible(Game_Manager.instance.garaj_active_plane.GetComponent<Aero_Plane>().upgrade_price)) {
                Game_Manager.instance.garaj_active_plane.GetComponent<Aero_Plane>().upgradeAeroPlane();
                Sound_Manager.instance.play_upgradePlane_Sound();

                Transform ParticlePos = Game_Manager.instance.garajAeroplaneParent.transform;
                // The effect spawns at the garage plane parent's position and rotation, not at the
                // individual plane.
                Instantiate(Game_Manager.instance.upgrade_particleEffect, ParticlePos.position, ParticlePos.rotation);
            }
        }
        else {
            if(Game_Manager.instance.isPurchasePossible(Game_Manager.instance.garaj_active_plane.GetComponent<Aero_Plane>().unlock_price)) {
                // After a successful unlock, the code clears the lock, hides the price and shows
                // the next button, saves the plane through Prefrences, and records it as the
                // selected plane. It then shows selectOrLockObj's first child in place of its
                // second.
                Aero_Plane garaj_active_plane = Game_Manager.instance.garaj_active_plane.GetComponent<Aero_Plane>();
                garaj_active_plane.isLock = false;
                planePriceShow(false, Game_Manager.instance.aeroplaneIndex);
                Prefrences.instance.aeroPlaneUpgrade(garaj_active_plane.gameObject);

                set_plane_bottom_UI_garaj(Game_Manager.instance.aeroplaneIndex);
                selectOrLockObj.transform.GetChild(0).gameObject.SetActive(true);
                selectOrLockObj.transform.GetChild(1).gameObject.SetActive(false);

                Sound_Manager.instance.play_upgradePlane_Sound();

                Transform ParticlePos = Game_Manager.instance.garajAeroplaneParent.transform;
                Instantiate(Game_Manager.instance.unlock_particleEffect, ParticlePos.position, ParticlePos.rotation);
            }
        }
    }

    /// <summary>
    /// show_aeroPlane must run first because it changes garaj_active_plane, which is read on the
    /// next line to fill the stat bars and buttons.
    /// </summary>
    public void planeSelectionBtnClicked_garaj(int index) {
        Game_Manager.instance.show_aeroPlane(index);
        Aero_Plane current = Game_Manager.instance.garaj_active_plane.GetComponent<Aero_Plane>();
        instance.set_aeroPlaneInfo(current.maxSpeed, current.handling, current.weight, current.isLock, current.unlock_price, current.upgrade_price);
        Sound_Manager.instance.play_buttonClick_Sound();
    }
    /// <summary>
    /// Forwards clicks on a plane's dark overlay image to the normal selection handler.
    /// </summary>
    public void planeSelectionBtnClicked_garaj_blackImg(int index) {
        planeSelectionBtnClicked_garaj(index);
    }

    /// <summary>
    /// Splits a number of seconds into two-digit fields using integer truncation. For 3725.6 s:
    /// hours = 3725 / 3600 = 1, remaining 125.6; minutes = 125 / 60 = 2, remaining 5.6; seconds =
    /// 5. The result is "01 : 02 : 05". Fields of 10 or more are printed without padding.
    /// </summary>
    public string Time_Format(float Totalseconds) {
        float hourtime = 0.0f;
        float minutetime = 0.0f;
        float seconds = 0.0f;
        float totalsec = 0;
        hourtime = ((int)Totalseconds) / (3600);
        totalsec = (Totalseconds) - (hourtime * 3600);
        minutetime = ((int)totalsec) / 60;
        totalsec -= (minutetime * 60);
        seconds = ((int)totalsec);
        string Hours = null, minutes = null, secons = null;
        if(hourtime < 10) {
            Hours = "0" + hourtime;
        }
        else {
            Hours = hourtime.ToString();
        }
        if(minutetime < 10) {
            minutes = "0" + minutetime;
        }
        else {
            minutes = minutetime.ToString();
        }
        if(seconds < 10) {
            secons = "0" + seconds;
        }
        else {
            secons = seconds.ToString();
        }
        return Hours + " : " + minutes + " : " + secons;
    }

    /// <summary>
    /// Saves the chosen plane index through Prefrences and mirrors it into
    /// Game_Manager.aeroplaneIndex, which later sets the engine sound and the price slot.
    /// </summary>
    public void set_plane_bottom_UI_garaj(int index) {
        Prefrences.instance.set_selected_aeroPlane(index);
        Game_Manager.instance.aeroplaneIndex = index;
    }

    //--------------------------------------------------------
    public void backBtnClicked_levelSelection() {
        hide_levelSelection_panel();
        show_garaj_panel();
        Sound_Manager.instance.play_buttonClick_Sound();
    }

    /// <summary>
    /// A locked level only plays the not-enough-coins sound. An unlocked level becomes the current
    /// levelIndex, fills the info card from its Levels data, and moves the SmoothFollow highlight
    /// onto that level's button.
    /// </summary>
    public void levelBtnClicked_levelSelection(int index){
        if(levelParentUI[index].GetComponent<Levels>().isLock == false){
            Game_Manager.levelIndex = index;
            Sound_Manager.instance.play_buttonClick_Sound();
            Levels current = levelParentUI[index].GetComponent<Levels>();
            level_info_set(current.name, current.coin_completeMission, current.coin_getStar, current.coin_dontRetry, current.Description);
            targetBG.target = levelParentUI[index].transform;
        }
        else{
            Sound_Manager.instance.play_noEnoughCoin_Sound();
        }
    }

    /// <summary>
    /// The per-level reset below (booster off, speed slider at minimum, retry and star trackers
    /// reset, readouts zeroed, up/down control disabled, engine sound chosen) is repeated in
    /// acceptBtnClicked_acceptance and in the restart, retry and next handlers. A new reset step
    /// must be added to each of them.
    /// </summary>
    public void startBtnClicked_levelSelection()
    {
        
        show_loading_panel(Loading_type.menu_to_gamePlay);
        hide_levelSelection_panel();
        Sound_Manager.instance.play_buttonClick_Sound();
        
        isBooster = false;
        Game_Manager.instance.turboEffect(isBooster);
        // The slider value is set to its minimum, and the zero is also pushed through
        // InputAxisScrollbar. This sets the cross-platform input axis to 0 as well, not just the
        // visible handle.
        speedSlider.value = speedSlider.minValue;
        speedSlider.GetComponent<InputAxisScrollbar>().HandleInput(0);
        Game_Manager.instance.retryLevel_reset();
        Game_Manager.instance.collectStar_reset();
        setHeight_gamePlay(0);
        setSpeed_gamePlay(0);
        Game_Manager.instance.particles_reset();
        Game_Manager.instance.disable_up_down_mobile_control();
        Sound_Manager.instance.setPlaneEngineSound(Game_Manager.instance.aeroplaneIndex);
    }

    /// <summary>
    /// Closes the in-app panel and hides the banner it opened.
    /// </summary>
    public void backBtnClicked_inApp()
    {
        hide_inApp_panel();
        Sound_Manager.instance.play_buttonClick_Sound();
        _ads_manager.Instance.hideBanner();
    }
    

    /// <summary>
    /// Index 0 requests a rewarded ad. Index 1 shares the game and grants coins 0.5 s later.
    /// Indexes 2 and 3 open in-app deals 1 and 2. Any other index does nothing in the switch, but
    /// the rewarded_request analytics event below is sent for every index.
    /// </summary>
    public void inAppBtnClicked_inApp(int bundleIndex) {
        Sound_Manager.instance.play_buttonClick_Sound();
        switch(bundleIndex) {
            case 0:
                _ads_manager.Instance.admobRewarded_unity();
                break;
            case 1:
                shareBtnClicked_menu();
                // Invoke looks the method up by its string name, so renaming addCoinForShare
                // silently stops the reward.
                Invoke("addCoinForShare", 0.5f);
                break;
            case 2:
                print("inApp Btn Clicked");
                _ads_manager.Instance.inAppDeals(1);
                break;
            case 3:
                print("inApp Btn Clicked");
                _ads_manager.Instance.inAppDeals(2);
                break;
        }
        string eventName = "rewarded_request";
        Dictionary<string, System.Object> parameters1 = new Dictionary<string, System.Object>();
        parameters1.Add("request", true);
        Analytics.CustomEvent(eventName, parameters1);

    }

    /// <summary>
    /// Grants 2000 coins as the share reward.
    /// </summary>
    void addCoinForShare() {
        Game_Manager.instance.AddCoin(2000);
    }

    /// <summary>
    /// Same reset sequence as startBtnClicked_levelSelection, except that the level selection panel
    /// is not hidden here.
    /// </summary>
    public void acceptBtnClicked_acceptance() {
        show_loading_panel(Loading_type.menu_to_gamePlay);
        Sound_Manager.instance.play_buttonClick_Sound();
        isBooster = false;
        Game_Manager.instance.turboEffect(isBooster);
        speedSlider.value = speedSlider.minValue;
        speedSlider.GetComponent<InputAxisScrollbar>().HandleInput(0);
        Game_Manager.instance.retryLevel_reset();
        Game_Manager.instance.collectStar_reset();
        setHeight_gamePlay(0);
        setSpeed_gamePlay(0);
        Game_Manager.instance.particles_reset();
        Game_Manager.instance.disable_up_down_mobile_control();
        Sound_Manager.instance.setPlaneEngineSound(Game_Manager.instance.aeroplaneIndex);
    }

    //-----------------------------------------
    public void AfterLoading_MenuToGamePlay() {
        hide_loading_panel();
        if(Game_Manager.levelIndex > 2) {
            Game_Manager.instance.show_airPort_hide_menu(ShowDemoAnimation.yes);
        }
        else {
            Game_Manager.instance.show_airPort_hide_menu(ShowDemoAnimation.no);
        }
        string eventName = "level_start" + analyticsVersionString;
        Dictionary<string, System.Object> parameters1 = new Dictionary<string, System.Object>();
        parameters1.Add("level_index", Game_Manager.levelIndex + 1);
        Analytics.CustomEvent(eventName, parameters1);
    }

    /// <summary>
    /// Return leg of the loading screen: it swaps the airport scene for the menu scene and shows
    /// the menu panel.
    /// </summary>
    public void show_menu_after_loading() {
        hide_loading_panel();
        Game_Manager.instance.show_menu_hide_airPort();
        show_menu_panel();
    }

    /// <summary>
    /// The engine audio is stopped here. Time.timeScale is not frozen here but in pauseAd_delay,
    /// because that coroutine's own wait runs on scaled time and would never finish at time scale
    /// 0.
    /// </summary>
    public void pauseBtnClicked_gamePlay() {
        show_pause_panel();
        hide_gamePlay_panel();
        Sound_Manager.instance.play_buttonClick_Sound();
        Game_Manager.instance.gamePlay_active_plane.GetComponent<AeroplaneAudio>().stop_Sound();
        StartCoroutine(pauseAd_delay());
    }
    /// <summary>
    /// If the player resumed during the 0.25 s wait, the coroutine exits without freezing time.
    /// Otherwise it freezes time, shows the top banner, and counts pauses: the first pause shows no
    /// interstitial, and the second shows Pause_ad and resets the count to 0.
    /// </summary>
    IEnumerator pauseAd_delay() {
        yield return new WaitForSeconds(0.25f);
        if(!Pause_panel.activeSelf) yield break;
        Time.timeScale = 0;
        _ads_manager.Instance._show_admob_Banner_Smart(AdPosition.Top);
         pauseCount++;
        if(pauseCount == 2) {
            pauseCount = 0;
            _ads_manager.Instance.Pause_ad();
        }
    }
    /// <summary>
    /// Both tutorial tap handlers hide their overlay and bring back the top-left banner.
    /// </summary>
    public void tap_to_hide_leftRight_tutorial() {
        UI_Manager.instance.Tilt_leftRight_tutorial.SetActive(false);
        _ads_manager.Instance._show_admob_Banner(AdPosition.TopLeft);
    }

    public void tap_to_hide_airBaloon_tutorial() {
        UI_Manager.instance.hit_balloon_tutorial.SetActive(false);
        _ads_manager.Instance._show_admob_Banner(AdPosition.TopLeft);
    }

    /// <summary>
    /// Forces Time.timeScale back to 1, then flips the static isBooster flag and plays the matching
    /// sound. brakbool is raised only once, on the first level, once planeSpeed exceeds 1.
    /// turboEffect receives the new state.
    /// </summary>
    public void boosterBtnClicked_gamePlay() {
        Time.timeScale = 1;
        if(brakbool == false && Game_Manager.levelIndex == 0 && Game_Manager.instance.planeSpeed > 1) {
            brakbool = true;
        }
        if(isBooster == false) {
            isBooster = true;
            Sound_Manager.instance.play_boosterEnable_Sound();
        }
        else {
            isBooster = false;
            Sound_Manager.instance.play_boosterDisable_Sound();
        }
        Game_Manager.instance.turboEffect(isBooster); // booster change
    }
    /// <summary>
    /// Counters that space out interstitial ads, one for pauses and one for fails. Handlers that
    /// leave or restart a level reset them.
    /// </summary>
    int pauseCount = 0, failCount = 0;

    /// <summary>
    /// Returns to the menu through the loading panel. It deactivates the gameplay plane, turns off
    /// the completion particles, restores time, and destroys the object named completeCameraObj if
    /// one exists.
    /// </summary>
    public void menuBtnClicked_complete() {
        show_loading_panel(Loading_type.gamePlay_to_menu);
        hide_complete_panel();
        Sound_Manager.instance.play_buttonClick_Sound();
        Game_Manager.instance.gamePlay_active_plane.SetActive(false);
        Game_Manager.instance.completeParticle_Show(false);
        Game_Manager.instance.isTitleAnimated = true;
        pauseCount = 0; failCount = 0;
        Time.timeScale = 1;
        if(GameObject.Find("completeCameraObj") != null) {
            Destroy(GameObject.Find("completeCameraObj"));
        }
    }
    /// <summary>
    /// Restarts the finished level in place without a loading screen. It resets the same state as a
    /// fresh start, clears terrain_Collider.destroyedPlane, and removes the completion camera
    /// object.
    /// </summary>
    public void restartBtnClicked_complete() {
        speedSlider.value = speedSlider.minValue;
        speedSlider.GetComponent<InputAxisScrollbar>().HandleInput(0);
        Game_Manager.instance.show_airPort_hide_menu(ShowDemoAnimation.no);
        hide_complete_panel();
        brakbool = false;
        show_gamePlay_panel();
        isBooster = false;
        Game_Manager.instance.turboEffect(isBooster);
        Time.timeScale = 1;
        Game_Manager.instance.particles_reset();
        Game_Manager.instance.isTitleAnimated = false;
        Game_Manager.instance.retryLevel_reset();
        Game_Manager.instance.collectStar_reset();
        setHeight_gamePlay(0);
        setSpeed_gamePlay(0);
        Game_Manager.instance.disable_up_down_mobile_control();
        Sound_Manager.instance.play_buttonClick_Sound();
        Game_Manager.instance.completeParticle_Show(false);
        terrain_Collider.destroyedPlane = null;
        pauseCount = 0; failCount = 0;
        if(GameObject.Find("completeCameraObj") != null) {
            Destroy(GameObject.Find("completeCameraObj"));
        }
        _ads_manager.Instance._show_admob_Banner(AdPosition.TopLeft);
    }

    /// <summary>
    /// Returns from the complete panel to level selection. Showing that panel restarts its path
    /// animation.
    /// </summary>
    public void nextBtnClicked_complete() {
        Game_Manager.instance.show_menu_hide_airPort();
        hide_complete_panel();
        show_levelSelection_panel();
        Game_Manager.instance.completeParticle_Show(false);
        Sound_Manager.instance.play_buttonClick_Sound();
        Time.timeScale = 1;
        pauseCount = 0; failCount = 0;
        _ads_manager.Instance._show_admob_Banner(AdPosition.TopLeft);
    }
    /// <summary>
    /// Advances straight into the next level while levelIndex is below 10, so the index never goes
    /// above 10. At index 10 the all-levels panel replaces the complete panel.
    /// </summary>
    public void nextBtnClicked_complete_new() {
        if(Game_Manager.levelIndex < 10) {
            hide_complete_panel();
            Game_Manager.instance.completeParticle_Show(false);
            Sound_Manager.instance.play_buttonClick_Sound();
            Time.timeScale = 1;
            pauseCount = 0; failCount = 0;
            isBooster = false;
            Game_Manager.instance.turboEffect(isBooster);
            speedSlider.value = speedSlider.minValue;
            speedSlider.GetComponent<InputAxisScrollbar>().HandleInput(0);
            Game_Manager.instance.retryLevel_reset();
            Game_Manager.instance.collectStar_reset();
            // The index is incremented before the demo choice and the analytics event, so both use
            // the new level. Going from 2 to 3 shows the demo and reports level_index 4.
            Game_Manager.levelIndex++;
            if(Game_Manager.levelIndex > 2) {
                Game_Manager.instance.show_airPort_hide_menu(ShowDemoAnimation.yes);
            }
            else {
                Game_Manager.instance.show_airPort_hide_menu(ShowDemoAnimation.no);
            }
            Game_Manager.instance.isTitleAnimated = false;
            brakbool = false;
            Game_Manager.instance.particles_reset();
            terrain_Collider.destroyedPlane = null;
            setHeight_gamePlay(0);
            setSpeed_gamePlay(0);
            Game_Manager.instance.disable_up_down_mobile_control();
            if(GameObject.Find("completeCameraObj") != null) {
                Destroy(GameObject.Find("completeCameraObj"));
            }
            string eventName = "level_start" + analyticsVersionString;
            Dictionary<string, System.Object> parameters1 = new Dictionary<string, System.Object>();
            parameters1.Add("level_index", Game_Manager.levelIndex + 1);
            Analytics.CustomEvent(eventName, parameters1);
            _ads_manager.Instance._show_admob_Banner(AdPosition.TopLeft);
        }
        else {
            show_completeAllLevel_panel();
            Complete_panel.SetActive(false);
        }
    }

    /// <summary>
    /// Leaves a failed level for the menu through the loading panel. Only pauseCount is cleared
    /// here, so failCount keeps counting into the next level.
    /// </summary>
    public void menuBtnClicked_fail() {
        terrain_Collider.hide_destroyedPlane();
        Game_Manager.instance.isTitleAnimated = true;
        show_loading_panel(Loading_type.gamePlay_to_menu);
        Game_Manager.instance.gamePlay_active_plane.SetActive(false);
        hide_fail_panel();
        Sound_Manager.instance.play_buttonClick_Sound();
        pauseCount = 0;
    }
    /// <summary>
    /// Restarts through Game_Manager.retryLevel rather than retryLevel_reset, which fresh starts
    /// use. It then logs a level_restart event carrying the 1-based level number.
    /// </summary>
    public void retryBtnClicked_fail() {
        terrain_Collider.hide_destroyedPlane();
        Game_Manager.instance.isTitleAnimated = false;
        speedSlider.value = speedSlider.minValue;
        speedSlider.GetComponent<InputAxisScrollbar>().HandleInput(0);
        Game_Manager.instance.show_airPort_hide_menu(ShowDemoAnimation.no);
        brakbool = false;
        hide_fail_panel();
        show_gamePlay_panel();
        Game_Manager.instance.retryLevel();
        isBooster = false;
        Game_Manager.instance.turboEffect(isBooster);
        Game_Manager.instance.particles_reset();
        Game_Manager.instance.collectStar_reset();
        setHeight_gamePlay(0);
        setSpeed_gamePlay(0);
        Game_Manager.instance.disable_up_down_mobile_control();
        Sound_Manager.instance.play_buttonClick_Sound();
        pauseCount = 0;
        string eventName = "level_restart" + instance.analyticsVersionString;
        Dictionary<string, System.Object> parameters1 = new Dictionary<string, System.Object>();
        parameters1.Add("restart", Game_Manager.levelIndex + 1);
        Analytics.CustomEvent(eventName, parameters1);

        _ads_manager.Instance._show_admob_Banner(AdPosition.TopLeft);
    }
    public void collectCoinBtnClicked()
    {
        
    }
    /// <summary>
    /// Time is restored because pauseAd_delay may have set Time.timeScale to 0 while this panel was
    /// shown.
    /// </summary>
    public void menuBtnClicked_pause()
    {
        show_loading_panel(Loading_type.gamePlay_to_menu);
        Game_Manager.instance.gamePlay_active_plane.SetActive(false);
        hide_pause_panel();
        Game_Manager.instance.isTitleAnimated = true;
        Sound_Manager.instance.play_buttonClick_Sound();
        Time.timeScale = 1;
        pauseCount = 0;failCount = 0;
    }
    /// <summary>
    /// Time scale is restored first so the rest of the restart runs with time moving. The engine
    /// sound, stopped on pause, is restarted only when sound is enabled.
    /// </summary>
    public void restartBtnClicked_pause(){
        Time.timeScale = 1;
        Game_Manager.instance.isTitleAnimated = false;
        brakbool = false;
        speedSlider.value = speedSlider.minValue;
        speedSlider.GetComponent<InputAxisScrollbar>().HandleInput(0);
        Game_Manager.instance.show_airPort_hide_menu(ShowDemoAnimation.no);
        hide_pause_panel();
        show_gamePlay_panel();
        Game_Manager.instance.retryLevel();
        isBooster = false;
        Game_Manager.instance.turboEffect(isBooster);
        Game_Manager.instance.particles_reset();
        terrain_Collider.destroyedPlane = null;
        Game_Manager.instance.collectStar_reset();
        setHeight_gamePlay(0);
        setSpeed_gamePlay(0);
        Game_Manager.instance.disable_up_down_mobile_control();
        Sound_Manager.instance.play_buttonClick_Sound();
        pauseCount = 0;
        if(Sound_Manager.isSound) {
            Game_Manager.instance.gamePlay_active_plane.GetComponent<AeroplaneAudio>().play_Sound();
        }

        string eventName = "level_restart" + instance.analyticsVersionString;
        Dictionary<string, System.Object> parameters1 = new Dictionary<string, System.Object>();
        parameters1.Add("restart", Game_Manager.levelIndex + 1);
        Analytics.CustomEvent(eventName, parameters1);
        _ads_manager.Instance._show_admob_Banner(AdPosition.TopLeft);
    }
    /// <summary>
    /// Undoes the pause: it restores time, swaps back to the gameplay panel, resumes the engine
    /// audio when sound is on, and shows the top-left banner.
    /// </summary>
    public void resumeBtnClicked_pause() {
        Time.timeScale = 1;
        hide_pause_panel();
        show_gamePlay_panel();
        Sound_Manager.instance.play_buttonClick_Sound();
        if(Sound_Manager.isSound) {
            Game_Manager.instance.gamePlay_active_plane.GetComponent<AeroplaneAudio>().play_Sound();
        }
        _ads_manager.Instance._show_admob_Banner(AdPosition.TopLeft);
    }

    /// <summary>
    /// Sends the quitBtn analytics event before quitting, then ends the process directly after
    /// Application.Quit.
    /// </summary>
    public void yesBtnClicked_quit()
    {
        
        Sound_Manager.instance.play_buttonClick_Sound();
        string eventName = "quitBtn";
        Dictionary<string,System.Object> parameters1 = new Dictionary<string,System.Object>();
		parameters1.Add("exit", true);
        Analytics.CustomEvent(eventName,parameters1 );
        Application.Quit ();
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }
    /// <summary>
    /// Closes the quit confirmation and hides the banner that quitBtnClicked_menu showed.
    /// </summary>
    public void noBtnClicked_quit(){
        hide_quit_panel();
        Sound_Manager.instance.play_buttonClick_Sound();
        _ads_manager.Instance.hideBanner();
    }

    /// <summary>
    /// Stat values are fill amounts in the 0 to 1 range, and their labels show the value times 100,
    /// floored: 0.756 displays as 75. isLock swaps the next and unlock buttons the same way
    /// planePriceShow does.
    /// </summary>
    public void set_aeroPlaneInfo(float maxSpeed, float control, float weight, bool isLock, int unlockPrice, int upgradePrice) {
        this.maxSpeed.fillAmount = maxSpeed;
        speedTxt.text = Mathf.FloorToInt(maxSpeed * 100).ToString();
        handling.fillAmount = control;
        handlingTxt.text = Mathf.FloorToInt(control * 100).ToString();
        this.weight.fillAmount = weight;
        weightTxt.text = Mathf.FloorToInt(weight * 100).ToString();
        if(isLock) {
            next_or_unlock_btn.transform.GetChild(0).gameObject.SetActive(false);
            next_or_unlock_btn.transform.GetChild(1).gameObject.SetActive(true);
        }
        else {
            next_or_unlock_btn.transform.GetChild(0).gameObject.SetActive(true);
            next_or_unlock_btn.transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// The slider and label show the magnitude, so -12.6 displays as 13 M. The completion check
    /// uses the signed value: on the first level, a height above 500 completes the level through
    /// the endTrigger object, unless the level already counts as complete.
    /// </summary>
    public void setHeight_gamePlay(float height) {
        float absHeight = Mathf.Abs(height);
        heightSlider.value = absHeight;
        heightSliderTxt.text = Mathf.RoundToInt(absHeight) + " M";
        if(Game_Manager.levelIndex == 0 && height > 500 && !Game_Manager.isLevelCompleted) {
            GameObject.Find("endTrigger").GetComponent<AirShip_collider>().completeLevel();
        }
    }
    /// <summary>
    /// The label shows the speed rounded to a whole number, and the same raw value drives the
    /// needle angle.
    /// </summary>
    public void setSpeed_gamePlay(float speed){
        speedFlyingTxt.text = Mathf.RoundToInt(speed) + " KM/S";
        set_speedNeedle(speed);
    }
    /// <summary>
    /// Showing the menu always restores normal time, whichever path led here.
    /// </summary>
    public void show_menu_panel() {
        Menu_panel.SetActive(true);
        Time.timeScale = 1;
    }
    public void hide_menu_panel() {
        Menu_panel.SetActive(false);
    }

    public void show_garaj_panel() {
        Garaj_panel.SetActive(true);
    }
    public void hide_garaj_panel() {
        Garaj_panel.SetActive(false);
    }

    /// <summary>
    /// Opening the in-app panel shows a smart banner at the bottom of the screen.
    /// </summary>
    public void show_inApp_panel() {
        InApp_panel.SetActive(true);
        _ads_manager.Instance._show_admob_Banner_Smart(AdPosition.Bottom);
    }

    public void hide_inApp_panel() {
        InApp_panel.SetActive(false);
    }

    /// <summary>
    /// completeComparision runs first, so the stars and coin count-ups start before the panel
    /// becomes visible. The level_complete event reports the 1-based level.
    /// </summary>
    public void show_complete_panel() {
        completeComparision();
        Complete_panel.SetActive(true);
        brakbool = false;
        string eventName = "level_complete" + analyticsVersionString;
        Dictionary<string, System.Object> parameters1 = new Dictionary<string, System.Object>();
        parameters1.Add("level_index", Game_Manager.levelIndex + 1);
        Analytics.CustomEvent(eventName, parameters1);
        StartCoroutine(completeAd_delay());
    }
    /// <summary>
    /// After a 0.25 s delay the top banner is shown. The interstitial runs only from the third
    /// level onward, when levelIndex is above 1.
    /// </summary>
    IEnumerator completeAd_delay() {
        yield return new WaitForSeconds(0.25f);
        _ads_manager.Instance._show_admob_Banner_Smart(AdPosition.Top);
        if(Game_Manager.levelIndex > 1) {
            _ads_manager.Instance.Comp_ad();
        }
    }
    public void hide_complete_panel() { 
        Complete_panel.SetActive(false);
    }

    /// <summary>
    /// Ignored once the level counts as complete, so a crash after finishing does not bring up the
    /// fail screen.
    /// </summary>
    public void show_fail_panel() {
        if(!Game_Manager.isLevelCompleted) {
            Fail_panel.SetActive(true);
            
            StartCoroutine(failAd_delay());
        }
    }
    /// <summary>
    /// The first level never counts. On later levels, every third fail shows Fail_ad: counts 1 and
    /// 2 show nothing, and count 3 shows the ad and resets to 0.
    /// </summary>
    IEnumerator failAd_delay() {
        yield return new WaitForSeconds(0.25f);
        _ads_manager.Instance._show_admob_Banner_Smart(AdPosition.Top);
        if(Game_Manager.levelIndex > 0) {
            failCount++;
            if(failCount == 3) {
                failCount = 0;
                _ads_manager.Instance.Fail_ad();
            }
        }
    }
    public void hide_fail_panel() {
        Fail_panel.SetActive(false);
    }

    public void show_pause_panel() {
        Pause_panel.SetActive(true);
    }
    public void hide_pause_panel() {
        Pause_panel.SetActive(false);
    }

    public void show_quit_panel() {
        Quit_panel.SetActive(true);
    }
    public void hide_quit_panel() {
        Quit_panel.SetActive(false);
    }

    /// <summary>
    /// Each time this panel opens, the path colouring and star reveal restart from scratch.
    /// </summary>
    public void show_levelSelection_panel() {
        LevelSelection_panel.SetActive(true);
        startLvlSelectionLineClr();
    }
    public void hide_levelSelection_panel() {
        LevelSelection_panel.SetActive(false);
    }

    public void show_gamePlay_panel() {
        GamePlay_panel.SetActive(true);
    }

    public void hide_gamePlay_panel() {
        GamePlay_panel.SetActive(false);
    }

    /// <summary>
    /// The type is assigned before SetActive, so it is already set when the panel's components are
    /// enabled.
    /// </summary>
    public void show_loading_panel(Loading_type type) {
        Loading_panel.GetComponent<Loading>().loadingType = type;
        Loading_panel.SetActive(true);
    }
    public void hide_loading_panel() {
        Loading_panel.SetActive(false);
    }

    public void show_skip_panel()
    {
        Skip_panel.SetActive(true);
        _ads_manager.Instance._show_admob_Banner(AdPosition.BottomLeft);
    }

    /// <summary>
    /// Fills the objective text from the current level's description and freezes time until
    /// hide_target_panel restores it.
    /// </summary>
    public void show_target_panel() {
        targetText_targetPanel.text = levelParentUI[Game_Manager.levelIndex].GetComponent<Levels>().Description;
        target_panel.SetActive(true);
        Time.timeScale = 0;
    }

    public void hide_target_panel() {
        target_panel.SetActive(false);
        Time.timeScale = 1;
    }

    public void hide_skip_panel()
    {
        Skip_panel.SetActive(false);
    }

    /// <summary>
    /// The tilt hint hides itself after 5 s of scaled time and then brings the banner back.
    /// </summary>
    public void show_tilt_panel()
    {
        Tilt_panel.SetActive(true);
        StartCoroutine(checkIsTiltHide());
        _ads_manager.Instance.hideBanner();
    }
    IEnumerator checkIsTiltHide() {
        yield return new WaitForSeconds(5);
        hide_tilt_panel();
        _ads_manager.Instance._show_admob_Banner(AdPosition.TopLeft);
    }
    public void hide_tilt_panel() {
        Tilt_panel.SetActive(false);
        _ads_manager.Instance._show_admob_Banner(AdPosition.TopLeft);
    }

    public void show_rateUs_panel() {
        RateUS_panel.SetActive(true);
        _ads_manager.Instance.hideBanner();
    }
    public void hide_rateUs_panel() {
        RateUS_panel.SetActive(false);
    }

    public void show_noRewarded_panel() {
        noRewarded_panel.SetActive(true);
        _ads_manager.Instance.hideBanner();
    }
    public void hide_noRewarded_panel() {
        noRewarded_panel.SetActive(false);
    }

    public void show_holdYourMobile_panel() {
        holdYourMobile_panel.SetActive(true);
    }
    /// <summary>
    /// When the hold-your-mobile hint closes, the tilt reference is reset on both TiltInput
    /// children found by name: the V input resets the sideways axis and the H input the forward
    /// axis.
    /// </summary>
    public void hide_holdYourMobile_panel() {
        holdYourMobile_panel.SetActive(false);
        Game_Manager.instance.mobileControl.transform.Find("TiltSteerInputV").GetComponent<TiltInput>().resetTiltAngle_SidewayAxis();
        Game_Manager.instance.mobileControl.transform.Find("TiltSteerInputH").GetComponent<TiltInput>().resetTiltAngle_ForwardAxis();
    }

    public void show_completeAllLevel_panel() {
        completeAllLevels_panel.SetActive(true);
    }
    public void hide_completeAllLevel_panel() {
        completeAllLevels_panel.SetActive(false);
    }


    /// <summary>
    /// Passing true hides every moving-touch hint, and passing false shows them again.
    /// </summary>
    public void change_info_on_touch(bool isHide) {
        for(int i = 0; i < movingTouchAnimation.Length; i++) {
            movingTouchAnimation[i].gameObject.SetActive(!isHide);
        }
    }

    /// <summary>
    /// Start-up layout: the menu is shown, the listed panels are hidden, and then the references
    /// found by name are resolved.
    /// </summary>
    void starting_UI() {
        show_menu_panel();
        hide_quit_panel();
        hide_garaj_panel();
        hide_levelSelection_panel();
        hide_inApp_panel();
        hide_gamePlay_panel();
        hide_pause_panel();
        hide_fail_panel();
        hide_complete_panel();
        hide_skip_panel();
        AssignRefrence();
    }
    /// <summary>
    /// Both lookups follow exact child names under the gameplay panel. heightTutorial is
    /// overwritten here even if it was assigned in the Inspector.
    /// </summary>
    void AssignRefrence() {
        boosterRotateObj = GamePlay_panel.transform.Find("boosterBtn").Find("BoosterIcon").gameObject;
        heightTutorial = GamePlay_panel.transform.Find("HeightSlider").Find("tutorial").gameObject;
    }
    public void update_all_coin_txt() {
        for(int i = 0; i < coinText.Length; i++) {
            coinText[i].text = Game_Manager.instance.get_coin().ToString();
        }
    }
    public void update_all_star_txt() {
        for(int i = 0; i < starText.Length; i++) {
            starText[i].text = Game_Manager.instance.get_star().ToString();
        }
    }

    /// <summary>
    /// Star scoring starts at one star for finishing. A second star is added when
    /// Game_Manager.isFindStarforCoin is set or on the first two levels, and a third when
    /// isRetryforCoin is false. Each extra star also pays its coin reward, and a reward not earned
    /// is counted as 0 coins.
    /// </summary>
    void completeComparision() {
        int numberOfStars = 1;
        Levels lvl = levelParentUI[Game_Manager.levelIndex].GetComponent<Levels>();
        int toComplete = lvl.coin_completeMission;
        int noOfStarCoin = 0;
        if(Game_Manager.isFindStarforCoin || Game_Manager.levelIndex < 2) {
            noOfStarCoin = lvl.coin_getStar;
            numberOfStars++;
        }
        int dontRetry = 0;
        if(Game_Manager.isRetryforCoin == false) {
            dontRetry = lvl.coin_dontRetry;
            numberOfStars++;
        }
        show_stars(numberOfStars);
        // The three coin labels count up in parallel coroutines. Each one adds its own amount to
        // the saved coin total when it finishes.
        StartCoroutine(addCoinLevelComplete(toComplete, coinCompleteTxt));
        StartCoroutine(addCoinLevelComplete(noOfStarCoin, coinStarTxt));
        StartCoroutine(addCoinLevelComplete(dontRetry, coinDontRetryTxt));
        // Only an improved result is saved. The total star count is adjusted by the difference:
        // stored 1 and new 3 gives total - 1 + 3, a net gain of 2.
        if(Prefrences.instance.get_levels_stars("level_" + Game_Manager.levelIndex) < numberOfStars) {
            Game_Manager.instance.set_star(Game_Manager.instance.get_star() - Prefrences.instance.get_levels_stars("level_" + Game_Manager.levelIndex));
            Game_Manager.instance.set_star(Game_Manager.instance.get_star() + numberOfStars);
            Prefrences.instance.set_levels_stars("level_" + Game_Manager.levelIndex, numberOfStars);
            instance.update_all_star_txt();
            Prefrences.instance.set_star(Game_Manager.instance.get_star());
        }
    }

    [HideInInspector]
    public Text targetText_targetPanel, coinCompleteTxt, coinStarTxt, coinDontRetryTxt;
    [HideInInspector]
    public Text infoTxt;

    /// <summary>
    /// Counts a label up from 0 after 2 s of scaled time, then adds the full amount to the coin
    /// total, refreshes every coin label and saves the total. Amounts of 1000 or more go up in ten
    /// steps, 500 to 999 in five, and 200 to 499 in two, and any remainder is added one coin at a
    /// time. 1234 gives ten steps of 123 up to 1230, then four single steps. Below 200 the count
    /// rises by 1 per step, and 0 makes no steps.
    /// </summary>
    IEnumerator addCoinLevelComplete(int noOfCoin, Text text) {
        text.text = "0";
        yield return new WaitForSeconds(2f);
        int totalCoins = 0;
        int adding = noOfCoin;
        int multiplying = 0;
        int remainder = 0;
        if(adding >= 1000) {
            adding = noOfCoin / 10;
            multiplying = 10;
            remainder = noOfCoin % 10;
        }
        else if(adding >= 500) {
            adding = noOfCoin / 5;
            multiplying = 5;
            remainder = noOfCoin % 5;
        }
        else if(adding >= 200) {
            adding = noOfCoin / 2;
            multiplying = 2;
            remainder = noOfCoin % 2;
        }
        else {
            adding = 1;
            multiplying = noOfCoin;
        }
        int totalDone = 0;
        bool isSound = true;
        for(int i = 0; i < multiplying; i++) {
            totalDone += adding;
            totalCoins += adding;
            text.text = totalCoins.ToString();
            // The coin sound plays on every second step, not on every one.
            isSound = !isSound;
            if(isSound)
                Sound_Manager.instance.play_coinADD_Sound();
            // This tiny wait resumes no sooner than the next frame, so each counting step takes
            // about one frame.
            yield return new WaitForSeconds(0.000001f);
        }
        for(int i = 0; i < remainder; i++) {
            totalDone++;
            totalCoins = totalDone;
            text.text = totalCoins.ToString();
            isSound = !isSound;
            if(isSound)
                Sound_Manager.instance.play_coinADD_Sound();
            yield return new WaitForSeconds(0.000001f);
        }
        Game_Manager.instance.set_coin(Game_Manager.instance.get_coin() + noOfCoin);
        instance.update_all_coin_txt();
        Prefrences.instance.set_coin(Game_Manager.instance.get_coin());
    }
    /// <summary>
    /// Only the z angle changes: it is 108 minus the speed. Speed 0 puts the needle at 108 degrees
    /// and speed 108 at 0. The x and y angles are kept.
    /// </summary>
    public void set_speedNeedle(float speed) {
        speedNeedle.localRotation = Quaternion.Euler(new Vector3(speedNeedle.localEulerAngles.x, speedNeedle.localEulerAngles.y, 108 - speed));
    }

    public void set_targetDistance(float distance) {
        targetDistance.text = Mathf.RoundToInt(distance) + " Mtr";
    }

    /// <summary>
    /// Sets the booster icon's label to show double speed.
    /// </summary>
    public void boosterEnable() {
        boosterRotateObj.transform.GetChild(0).GetComponent<Text>().text = "x2";
    }

    public void boosterDisable() {
        boosterRotateObj.transform.GetChild(0).GetComponent<Text>().text = "x1";
    }

    /// <summary>
    /// Skips the level intro: it shows the level stored in tempIndexUseAfterAnimation, switches to
    /// the gameplay camera, and swaps the skip panel for the gameplay panel.
    /// </summary>
    public void skipBtnClicked_skip()
    {
         Game_Manager.instance.showLevel(Game_Manager.tempIndexUseAfterAnimation);
         Game_Manager.instance.enableGamePlayCamera();
         show_gamePlay_panel();
         hide_skip_panel();
    }
    /// <summary>
    /// Reveals the tutorialSpeed child under the speed slider, found by name.
    /// </summary>
    public void showSpeedSliderTutorial() {
         speedSlider.gameObject.transform.Find("tutorialSpeed").gameObject.SetActive(true);
    }
    public void openURL(string url) {
        Sound_Manager.instance.play_buttonClick_Sound();
        Application.OpenURL(url);
    }
    /// <summary>
    /// The rate-us panel appears ahead of the complete panel, so either answer goes on to show the
    /// complete panel.
    /// </summary>
    public void laterBtnClicked_rateUs() {
        hide_rateUs_panel();
        show_complete_panel();
    }
    public void nowBtnClicked_rateUs() {
        rateUsBtnClicked_menu();
        hide_rateUs_panel();
        // The complete panel is shown 0.4 s later through Invoke, a call by name that must match
        // show_complete_panel.
        Invoke("show_complete_panel", 0.4f);
        PlayerPrefs.SetInt("rateUs", 1);
    }

    /// <summary>
    /// Closes the no-reward notice and brings back the bottom banner that the in-app panel uses.
    /// </summary>
    public void okBtnClicked_noRewarded() {
        hide_noRewarded_panel();
        _ads_manager.Instance._show_admob_Banner(AdPosition.Bottom);
    }
    /// <summary>
    /// After the all-levels message, the flow continues to level selection through the normal next
    /// handler.
    /// </summary>
    public void okBtnClicked_completeAllLevel() {
        hide_completeAllLevel_panel();
        nextBtnClicked_complete();
    }
    /// <summary>
    /// Decides from the UI state: if next_or_unlock_btn's first child is active (the plane is
    /// unlocked), it opens level selection; otherwise it runs the unlock/upgrade purchase.
    /// </summary>
    public void nextBtnClicked_garaj() {
        if(next_or_unlock_btn.transform.GetChild(0).gameObject.activeSelf) {
            hide_garaj_panel();
            show_levelSelection_panel();
        }
        else {
            upgradeBtnClicked();
        }
        Sound_Manager.instance.play_buttonClick_Sound();
    }

    public void tap_to_hide_up_down_tutorial() {
    }

    /// <summary>
    /// With isIndividual true the text replaces the current info line, and with false it is
    /// appended. When infoTxt is unassigned, the text is only printed.
    /// </summary>
    public void bannerInfoShow(string info, bool isIndividual = true) {
        print("banner :" + info);
        if(infoTxt != null) {
            if(isIndividual) {
                infoTxt.text = info;
            }
            else {
                infoTxt.text += info;
            }
        }
    }

    public void hideThisGameObject(GameObject obj) {
        obj.SetActive(false);
    }

    /// <summary>
    /// Writes the message into the msgTxt child and shows the message object.
    /// </summary>
    public void showMsgTrigger(string msg) {
        msgTriggerObj.transform.Find("msgTxt").GetComponent<Text>().text = msg;
        msgTriggerObj.SetActive(true);
    }

    /// <summary>
    /// Any running path animation is stopped before a new one starts, so two runs never colour the
    /// same images at once.
    /// </summary>
    public void startLvlSelectionLineClr() {
        if(lineClrCoroutine != null) {
            StopCoroutine(lineClrCoroutine);
            lineClrCoroutine = null;
        }
        lineClrCoroutine = lvlSelectionLineClr();
        StartCoroutine(lineClrCoroutine);
    }

    /// <summary>
    /// First resets every path entry to white and hides all level stars. It then fills the info
    /// card for the highest unlocked level and makes that level current. Each later reveal step
    /// waits 0.1 s of scaled time.
    /// </summary>
    IEnumerator lvlSelectionLineClr() {
        float waitingTime = 0.1f;
        
        for(int i = 0; i < dotedLinesObj_lvlSelection.Length; i++) {
            dotedLinesObj_lvlSelection[i].color = Color.white;
            if(dotedLinesObj_lvlSelection[i].name.Contains("level_")) {

                Transform starParent = dotedLinesObj_lvlSelection[i].transform.Find("starParent");
                for(int j = 0; j < starParent.childCount; j++) {
                    starParent.GetChild(j).gameObject.SetActive(false);
                }
            }
        }
        Levels lvl = levelParentUI[Levels.unlockLevels].GetComponent<Levels>();
        level_info_set(lvl.name, lvl.coin_completeMission, lvl.coin_getStar, lvl.coin_dontRetry, lvl.Description);
        if(Levels.unlockLevels > -1) {
            targetBG.target = levelParentUI[Levels.unlockLevels].transform;
        }
        else {
            targetBG.target = levelParentUI[0].transform;
        }
        Game_Manager.levelIndex = Levels.unlockLevels;
        // With unlockLevels = 3, entries 0 to 9 turn green and stars appear on the level markers
        // among them. Entries 10 to 14 then turn yellow toward the newest level. level_0's stars
        // are shown first, since the green loop begins after that marker.
        if(Levels.unlockLevels > 0) {
            Transform firstStarParent = LevelSelection_panel.transform.Find("ScrollRect").Find("content").Find("level_0").Find("starParent");
            for(int i = 0; i < Prefrences.instance.get_levels_stars("level_0"); i++) {
                firstStarParent.GetChild(i).gameObject.SetActive(true);
                yield return new WaitForSeconds(waitingTime);
            }
            int lastIndex = -1;
            for(int i = 0; i < Levels.unlockLevels * 5 - 5; i++) {
                dotedLinesObj_lvlSelection[i].color = Color.green;
                yield return new WaitForSeconds(waitingTime);
                lastIndex = i;
                if(dotedLinesObj_lvlSelection[i].name.Contains("level_")) {
                    
                    Transform starParent = dotedLinesObj_lvlSelection[i].transform.Find("starParent");
                    for(int j = 0; j < Prefrences.instance.get_levels_stars(dotedLinesObj_lvlSelection[i].name); j++) {
                        starParent.GetChild(j).gameObject.SetActive(true);
                        yield return new WaitForSeconds(waitingTime);
                    }
                }
            }
            lastIndex++;
            for(int i = lastIndex; i < (lastIndex + 5); i++) {
                dotedLinesObj_lvlSelection[i].color = Color.yellow;
                yield return new WaitForSeconds(waitingTime);
            }
        }
        // The final level's stars are revealed separately once all earlier levels are unlocked,
        // because the green loop stops before that marker.
        if(Levels.unlockLevels > 9) {
            Transform lastStarParent = LevelSelection_panel.transform.Find("ScrollRect").Find("content").Find("level_10").Find("starParent");
            for(int i = 0; i < Prefrences.instance.get_levels_stars("level_10"); i++) {
                lastStarParent.GetChild(i).gameObject.SetActive(true);
                yield return new WaitForSeconds(waitingTime);
            }
        }
        yield return null;
    }
    /// <summary>
    /// Handle to the running path animation, kept so that startLvlSelectionLineClr can stop it.
    /// </summary>
    IEnumerator lineClrCoroutine;
    /// <summary>
    /// Fills the level info card. The three numbers are the coin rewards for completing the
    /// mission, finding the star and not retrying, in that order at every call site.
    /// </summary>
    public void level_info_set(string heading, int star_1, int star_2, int star_3, string description) {
        lvl_heading.text = heading;
        lvl_star_1.text = star_1.ToString();
        lvl_star_2.text = star_2.ToString();
        lvl_star_3.text = star_3.ToString();
        lvl_description.text = description;
    }
    /// <summary>
    /// The star object is turned off, given its new star count, and turned back on, so it passes
    /// through Unity's disable/enable cycle with fresh settings. All its children are hidden first
    /// so no star from the previous result stays visible.
    /// </summary>
    public void show_stars(int noOfStars) {
        starObj.gameObject.SetActive(false);
        starObj.NoOfStars = noOfStars;
        starObj.isEnd = false;
        for(int i = 0; i < starObj.transform.childCount; i++) {
            starObj.transform.GetChild(i).gameObject.SetActive(false);
        }
        starObj.gameObject.SetActive(true);
    }

    /// <summary>
    /// Static booster state shared by every handler. Each level start, restart and retry path sets
    /// it to false before calling turboEffect.
    /// </summary>
    private static bool isBooster = false;
}
