using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Game_Manager : MonoBehaviour {
    static Game_Manager Instance;
    public static Game_Manager instance {
        get {
            if(Instance == null) {
                Instance = FindObjectOfType<Game_Manager>();
            }
            return Instance;
        }
    }

    public static int levelIndex = 0;
    public static bool isLevelCompleted = false;
    public static int tempIndexUseAfterAnimation = 0;
    public static bool isFindStarforCoin = false;
    public static bool isRetryforCoin = false;

    public GameObject garajAeroplaneParent;
    public GameObject gamePlay_active_plane;
    public GameObject runwayCollider;
    public GameObject mobileControl;
    public GameObject[] destroyed_plane;
    public GameObject upgrade_particleEffect, unlock_particleEffect;

    public GameObject menuEnvironment, airPort;
    public GameObject[] levels;
    public GameObject[] levelDemos;
    public GameObject gamePlayCamera;
    public GameObject explosion, waterthroughObj, completeParticle, turboParticle;

    [HideInInspector]
    public int aeroplaneIndex = 0;
    [HideInInspector]
    public float planeSpeed;
    [HideInInspector]
    public bool isTitleAnimated;

    // starting values, saved on the first run
    [SerializeField]
    int coin = 1000, star = 0;

    Vector3 planeStartPosition;
    Quaternion planeStartRotation;

    public GameObject garaj_active_plane {
        get {
            return garajAeroplaneParent.transform.GetChild(aeroplaneIndex).gameObject;
        }
    }

    void Awake() {
        planeStartPosition = gamePlay_active_plane.transform.position;
        planeStartRotation = gamePlay_active_plane.transform.rotation;
    }

    void Start() {
        show_menu_hide_airPort();
    }

    public int get_coin() {
        return coin;
    }
    public void set_coin(int noOfCoin) {
        coin = noOfCoin;
    }
    public int get_star() {
        return star;
    }
    public void set_star(int noOfStar) {
        star = noOfStar;
    }

    public void AddCoin(int noOfCoin) {
        coin += noOfCoin;
        Prefrences.instance.set_coin(coin);
        UI_Manager.instance.update_all_coin_txt();
    }

    public bool isPurchasePossible(int price) {
        if(coin >= price) {
            AddCoin(-price);
            return true;
        }
        Sound_Manager.instance.play_noEnoughCoin_Sound();
        return false;
    }

    public void show_aeroPlane(int index) {
        aeroplaneIndex = index;
        for(int i = 0; i < garajAeroplaneParent.transform.childCount; i++) {
            garajAeroplaneParent.transform.GetChild(i).gameObject.SetActive(i == index);
        }
        Prefrences.instance.set_own_OR_lock_txt();
    }

    public void show_menu_hide_airPort() {
        airPort.SetActive(false);
        showLevel(-1);
        gamePlay_active_plane.SetActive(false);
        menuEnvironment.SetActive(true);
        Sound_Manager.instance.play_menu_Music();
    }

    public void show_airPort_hide_menu(ShowDemoAnimation demo) {
        menuEnvironment.SetActive(false);
        airPort.SetActive(true);
        isLevelCompleted = false;
        gamePlay_active_plane.transform.position = planeStartPosition;
        gamePlay_active_plane.transform.rotation = planeStartRotation;
        gamePlay_active_plane.GetComponent<Rigidbody>().velocity = Vector3.zero;
        gamePlay_active_plane.SetActive(true);
        Sound_Manager.instance.play_gamePlay_Music();
        if(demo == ShowDemoAnimation.yes) {
            tempIndexUseAfterAnimation = levelIndex;
            showLevel(-1);
            gamePlayCamera.SetActive(false);
            levelDemos[levelIndex].SetActive(true);
            UI_Manager.instance.show_skip_panel();
        }
        else {
            showLevel(levelIndex);
            enableGamePlayCamera();
            UI_Manager.instance.show_gamePlay_panel();
        }
    }

    // only level index's world is on; -1 hides them all
    public void showLevel(int index) {
        for(int i = 0; i < levels.Length; i++) {
            levels[i].SetActive(i == index);
        }
    }

    public void enableGamePlayCamera() {
        gamePlayCamera.SetActive(true);
        for(int i = 0; i < levelDemos.Length; i++) {
            if(levelDemos[i] != null) {
                levelDemos[i].SetActive(false);
            }
        }
    }

    public void turboEffect(bool isOn) {
        turboParticle.SetActive(isOn);
        if(isOn) {
            UI_Manager.instance.boosterEnable();
        }
        else {
            UI_Manager.instance.boosterDisable();
        }
    }

    public void completeParticle_Show(bool isShown) {
        completeParticle.SetActive(isShown);
    }

    public void particles_reset() {
        turboParticle.SetActive(false);
        completeParticle.SetActive(false);
    }

    public void retryLevel_reset() {
        isRetryforCoin = false;
    }
    public void retryLevel() {
        isRetryforCoin = true;
    }

    public void collectStar_reset() {
        isFindStarforCoin = false;
    }
    public void collectStar() {
        isFindStarforCoin = true;
        Sound_Manager.instance.play_starADD_Sound();
    }

    public GameObject getExplosion() {
        return explosion;
    }
    public GameObject get_waterthroughObj() {
        return waterthroughObj;
    }

    // the tutorial triggers and planeWheelCollider release the plane again
    public void disable_up_down_mobile_control() {
        mobileControl.transform.Find("TiltSteerInputV").GetComponent<TiltInput>().isUpDownEnable = false;
        mobileControl.transform.Find("TiltSteerInputH").GetComponent<TiltInput>().isLeftRightEnable = false;
        gamePlay_active_plane.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
    }

    public void completeGame() {
        if(PlayerPrefs.GetInt("rateUs", 0) != 1) {
            UI_Manager.instance.show_rateUs_panel();
        }
        else {
            UI_Manager.instance.show_complete_panel();
        }
    }

    public void share_thisGame() {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Take off with me: https://play.google.com/store/apps/details?id=" + Application.identifier);
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
