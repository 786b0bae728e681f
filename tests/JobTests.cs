/*
 * Plays the scene from example/ through Game's text commands (click, wait, plane, touch, hit,
 * stay, key, tilt, slider) and checks the panels, Text labels, PlayerPrefs and printed lines that
 * result. Each test builds a new Game, fresh or seeded through Saved, and some start another one
 * partway through. The singletons behind ui, game and Game_Manager's static flags are read
 * straight from whichever run is current. Sounds, ads, analytics and platform calls show up only
 * as printed lines, so many asserts search the slice returned by Do. Tests run one at a time,
 * because they share those statics and Console.Out.
 */
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Vehicles.Aeroplane;
using Xunit;
using static Game;

// One test a job of shared/JOBS.md, through the scene example/ builds.
public class JobTests
{
    /// <summary>
    /// GameObject.Find, as in Unity, finds only active objects, so On reads as "shown right now",
    /// not "exists in the scene".
    /// </summary>
    static bool On(string name) => GameObject.Find(name) != null;
    static Transform Child(GameObject parent, int i) => parent.transform.GetChild(i);
    /// <summary>
    /// Looks the object up by name, so it fails if that object is inactive or absent.
    /// </summary>
    static AudioSource Source(string name) => GameObject.Find(name).GetComponent<AudioSource>();
    /// <summary>
    /// Reads activeSelf of each direct child in order, so a child counts as shown even when its
    /// parent is hidden.
    /// </summary>
    static bool[] Shown(GameObject parent) => Enumerable.Range(0, parent.transform.childCount).Select(i => Child(parent, i).gameObject.activeSelf).ToArray();

    /// <summary>
    /// A fresh prefs file starts with 1000 coins and 0 stars. Plane 1's garage card shows its 1000
    /// price with a coin icon, and plane 0's card has no coin icon. Menu music plays, and the
    /// flying plane and airport stay hidden until a level starts.
    /// </summary>
    [Fact]
    public void GameStartShowsTheMenuWithTheStartingProgress()
    {
        var g = new Game();
        Assert.Equal("Menu_panel", Panels());
        Assert.Equal(("1000", "0"), (Text("coinTxt"), Text("starTxt")));
        Assert.Equal((1000, 0), (PlayerPrefs.GetInt("Coin"), PlayerPrefs.GetInt("Star")));
        Assert.Equal("1000", ui.garajPlaneParent.GetChild(1).Find("Text").GetComponent<Text>().text);
        Assert.True(ui.garajPlaneParent.GetChild(1).Find("coinIcon").gameObject.activeSelf);
        Assert.False(ui.garajPlaneParent.GetChild(0).Find("coinIcon").gameObject.activeSelf);
        Assert.Contains("sound Music: menuSound", g.Output);
        Assert.False(plane.activeSelf || game.airPort.activeSelf);
    }

    /// <summary>
    /// The sound button flips the mute on the Sound source, the button sprite, the flying plane's
    /// AudioSource and the isSound pref (0 off, 1 on).
    /// </summary>
    [Fact]
    public void SoundButtonMutesAndUnmutes()
    {
        var g = new Game();
        g.Do("click Sound_Manager.soundBtnClick");
        Assert.True(Source("Sound").mute);
        Assert.Equal("soundOff", GameObject.Find("soundBtn").GetComponent<Image>().sprite.name);
        Assert.False(plane.GetComponent<AudioSource>().enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("isSound"));
        // buttonSound is checked only in the output of the click that unmutes.
        Assert.Contains("buttonSound", g.Do("click Sound_Manager.soundBtnClick"));
        Assert.False(Source("Sound").mute);
        Assert.Equal("soundOn", GameObject.Find("soundBtn").GetComponent<Image>().sprite.name);
        Assert.True(plane.GetComponent<AudioSource>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("isSound"));
    }

    [Fact]
    public void MusicButtonMutesAndUnmutes()
    {
        var g = new Game();
        g.Do("click Sound_Manager.MusicBtnClick");
        Assert.True(Source("Music").mute);
        Assert.Equal("musicOff", GameObject.Find("musicBtn").GetComponent<Image>().sprite.name);
        Assert.Equal(0, PlayerPrefs.GetInt("isMusic"));
        g.Do("click Sound_Manager.MusicBtnClick");
        Assert.False(Source("Music").mute);
        Assert.Equal(1, PlayerPrefs.GetInt("isMusic"));
    }

    /// <summary>
    /// Slider values are copied straight into the volumes, so 0.3 and 0.6 come back unchanged.
    /// </summary>
    [Fact]
    public void VolumeFollowsItsSlider()
    {
        var g = new Game();
        g.Do("slider soundSlider 0.3", "slider musicSlider 0.6");
        Assert.Equal((0.3f, 0.6f), (Source("Sound").volume, Source("Music").volume));
    }

    [Fact]
    public void MenuToGarageAndBack()
    {
        var g = new Game();
        g.Do("click playBtnClicked_menu");
        Assert.Equal("Garaj_panel", Panels());
        g.Do("click backBtnClicked_garaj");
        Assert.Equal("Menu_panel", Panels());
    }

    /// <summary>
    /// Choosing garage card 1 shows only model 1 of the three. Its speed bar fill of 0.5 is shown
    /// as the text "50".
    /// </summary>
    [Fact]
    public void LookingAtAPlaneShowsItsStatsAndLock()
    {
        var g = new Game();
        g.Do("click playBtnClicked_menu", "click planeSelectionBtnClicked_garaj 1");
        Assert.Equal(new[] { false, true, false }, Shown(game.garajAeroplaneParent));
        Assert.Equal((0.5f, "50", "50", "50"), (ui.maxSpeed.fillAmount, Text("speedTxt"), Text("handlingTxt"), Text("weightTxt")));
        // For a locked plane, unlock and lock are shown and next and own are hidden. Choosing the
        // owned plane 0 swaps all four.
        Assert.True(On("unlock") && !On("next") && On("lock") && !On("own"));
        g.Do("click planeSelectionBtnClicked_garaj_blackImg 0");
        Assert.Equal(("30", "40"), (Text("speedTxt"), Text("weightTxt")));
        Assert.True(On("next") && !On("unlock") && On("own") && !On("lock"));
    }

    /// <summary>
    /// With aeroplaneIndex seeded to 1, the garage opens on locked plane 1. upgradeBtnClicked then
    /// buys it: 1000 coins − 1000 price = 0. It saves plane_1_isLock as 1f and keeps aeroplaneIndex
    /// 1.
    /// </summary>
    [Fact]
    public void UnlockingTakesThePriceOrIsRefused()
    {
        var g = Saved("aeroplaneIndex", 1);
        g.Do("click playBtnClicked_menu");
        Assert.Equal(new[] { false, true }, Shown(ui.selectOrLockObj));
        g.Do("click upgradeBtnClicked");
        Assert.Equal((0, "0"), (game.get_coin(), Text("coinTxt")));
        Assert.False(game.garaj_active_plane.GetComponent<Aero_Plane>().isLock);
        Assert.Equal((1f, 1, 0), (PlayerPrefs.GetFloat("plane_1_isLock"), PlayerPrefs.GetInt("aeroplaneIndex"), PlayerPrefs.GetInt("Coin")));
        Assert.Equal(new[] { true, false }, Shown(ui.selectOrLockObj));
        Assert.True(On("next"));
        // With 0 coins, plane 2 can't be taken. These two clicks print noEnoughCoinSound, and the
        // coins and plane 2's lock don't change.
        string refused = g.Do("click planeSelectionBtnClicked_garaj 2", "click nextBtnClicked_garaj");
        Assert.Contains("noEnoughCoinSound", refused);
        Assert.Equal(0, game.get_coin());
        Assert.True(game.garaj_active_plane.GetComponent<Aero_Plane>().isLock);
    }

    /// <summary>
    /// Each upgrade of plane 0 costs 500 and adds 10 to every stat: 1000 → 500 coins, speed 30 →
    /// 40, handling 50 → 60, weight 40 → 50. The saved maxSpeed becomes 0.4.
    /// </summary>
    [Fact]
    public void UpgradingRaisesTheStatsUntilCoinsRunOut()
    {
        var g = new Game();
        g.Do("click playBtnClicked_menu", "click upgradeBtnClicked");
        Assert.Equal((500, "40", "60", "50"), (game.get_coin(), Text("speedTxt"), Text("handlingTxt"), Text("weightTxt")));
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("plane_0_maxSpeed"), 5);
        // The second upgrade spends the last 500 (speed 50). The third is refused and changes
        // nothing.
        g.Do("click upgradeBtnClicked");
        Assert.Contains("noEnoughCoinSound", g.Do("click upgradeBtnClicked"));
        Assert.Equal((0, "50"), (game.get_coin(), Text("speedTxt")));
    }

    [Fact]
    public void GarageLeadsToLevelSelection()
    {
        var g = new Game();
        g.Do("click playBtnClicked_menu", "click nextBtnClicked_garaj");
        Assert.Equal("LevelSelection_panel", Panels());
    }

    /// <summary>
    /// Stars seeded to 4 and level_1 to 2. After the page settles, level 2 is the one chosen. Of
    /// the first four levels only index 3 is locked. Level 1's card shows two of its three stars,
    /// matching level_1 = 2.
    /// </summary>
    [Fact]
    public void LevelSelectionLocksByStarsAndChoosesLevels()
    {
        var g = Saved("Star", 4, "level_1", 2);
        g.Do("click playBtnClicked_menu", "click nextBtnClicked_garaj", "wait 2");
        Assert.Equal((2, "level_2"), (Game_Manager.levelIndex, Text("lvl_heading")));
        Assert.Equal(new[] { false, false, false, true }, ui.levelParentUI.Take(4).Select(l => l.GetComponent<Levels>().isLock));
        Assert.Equal(new[] { true, true, false }, Shown(ui.levelParentUI[1].transform.Find("starParent").gameObject));
        // Choosing level 1 shows its three coin rewards and moves targetBG to that card's x.
        g.Do("click levelBtnClicked_levelSelection 1");
        Assert.Equal((1, "level_1", "5000", "200", "300"), (Game_Manager.levelIndex, Text("lvl_heading"), Text("lvl_star_1"), Text("lvl_star_2"), Text("lvl_star_3")));
        Assert.Equal(ui.levelParentUI[1].transform.position.x, ui.targetBG.transform.position.x);
        // Choosing a locked level plays noEnoughCoinSound and keeps the previous choice.
        Assert.Contains("noEnoughCoinSound", g.Do("click levelBtnClicked_levelSelection 3"));
        Assert.Equal(1, Game_Manager.levelIndex);
        // OnNext shows children 1 and 2 of levelPages, and OnPrev shows children 0 and 3.
        g.Do("click levelSelectionPanels.OnNext");
        Assert.Equal(new[] { false, true, true, false }, Shown(GameObject.Find("levelPages")));
        g.Do("click levelSelectionPanels.OnPrev");
        Assert.Equal(new[] { true, false, false, true }, Shown(GameObject.Find("levelPages")));
        g.Do("click backBtnClicked_levelSelection");
        Assert.Equal("Garaj_panel", Panels());
        // A new run with 14 stars opens level selection on Panel2 instead of Panel1.
        Saved("Star", 14).Do("click playBtnClicked_menu", "click nextBtnClicked_garaj");
        Assert.True(On("Panel2") && !On("Panel1"));
    }

    /// <summary>
    /// Start shows the loading panel, and one second later gameplay is up for level 0: level,
    /// airport, plane and camera are shown and the menu scenery is hidden.
    /// </summary>
    [Fact]
    public void StartingALevelLoadsIntoItOrItsDemo()
    {
        var g = new Game();
        g.Do("click playBtnClicked_menu", "click nextBtnClicked_garaj", "click startBtnClicked_levelSelection");
        Assert.Equal("Loading_panel", Panels());
        Assert.StartsWith("Loading... ( ", Text("LoadingTxt"));
        g.Do("wait 1");
        Assert.Equal("GamePlay_panel", Panels());
        Assert.True(game.levels[0].activeSelf && game.airPort.activeSelf && plane.activeSelf && game.gamePlayCamera.activeSelf);
        Assert.False(game.menuEnvironment.activeSelf);
        // Level 3, reached with 6 stars, opens on the skip panel with its demo playing. The level
        // and gameplay camera stay hidden.
        Saved("Star", 6).Play(3);
        Assert.Equal("Skip_panel", Panels());
        Assert.True(game.levelDemos[3].activeSelf);
        Assert.False(game.levels[3].activeSelf || game.gamePlayCamera.activeSelf);
    }

    /// <summary>
    /// The demo gives way to the level either by the skip button or by the demo's own end event.
    /// Both show level 3 with its camera and hide the demo.
    /// </summary>
    [Fact]
    public void SkippingOrEndingTheDemoShowsTheLevel()
    {
        var g = Saved("Star", 6);
        g.Play(3);
        g.Do("click skipBtnClicked_skip");
        Assert.Equal("GamePlay_panel", Panels());
        Assert.True(game.levels[3].activeSelf && game.gamePlayCamera.activeSelf);
        Assert.False(game.levelDemos[3].activeSelf);
        // Pause, restart, then menu and 3 s of loading bring the run back to the menu, so Play can
        // start from there again.
        g.Do("click pauseBtnClicked_gamePlay", "click restartBtnClicked_pause", "click menuBtnClicked_pause", "wait 3");
        g.Play(3);
        g.Do("click demoEnd.disalbe_animation_enable_levelItems");
        Assert.True(game.levels[3].activeSelf && game.gamePlayCamera.activeSelf);
        Assert.False(game.levelDemos[3].activeSelf);
    }

    /// <summary>
    /// 97.82 is 100 − 2.18, the height the plane restarts at after a retry, and the label rounds it
    /// to "98 M". Level 0 is completed once the plane is at 600 but not at 100.
    /// </summary>
    [Fact]
    public void HeightReadoutFollowsTheWheelAndEndsLevelZeroAbove500()
    {
        var g = new Game();
        g.Play();
        g.Do("plane 0 100 0");
        Assert.Equal(("98 M", 97.82f), (Text("HandleTxt"), (float)System.Math.Round(ui.heightSlider.value, 2)));
        Assert.False(Game_Manager.isLevelCompleted);
        g.Do("plane 0 600 0");
        Assert.True(Game_Manager.isLevelCompleted);
    }

    /// <summary>
    /// Each press flips the booster, printing its own sound and switching the label between x2 and
    /// x1 and the turbo effect on and off.
    /// </summary>
    [Fact]
    public void BoosterToggles()
    {
        var g = new Game();
        g.Play();
        Assert.Contains("boosterEnableSound", g.Do("click boosterBtnClicked_gamePlay"));
        Assert.True(Text("x") == "x2" && On("TurboEffect"));
        Assert.Contains("boosterDisableSound", g.Do("click boosterBtnClicked_gamePlay"));
        Assert.True(Text("x") == "x1" && !On("TurboEffect"));
    }

    /// <summary>
    /// Each release event undoes a press. OnDrop is paired with an OnDrag start and the others with
    /// OnPointerDown. While held, AirBrakes is on and both touch hints are hidden.
    /// </summary>
    [Fact]
    public void TouchingTheRotateAreaHoldsTheAirBrakes()
    {
        var g = new Game();
        g.Play();
        var brakes = plane.GetComponent<AeroplaneController>();
        foreach (string release in new[] { "OnPointerUp", "OnPointerExit", "OnDrop", "OnEndDrag" })
        {
            g.Do("click rotateArea." + (release == "OnDrop" ? "OnDrag" : "OnPointerDown"));
            Assert.True(brakes.AirBrakes);
            Assert.False(On("touchHint_0") || On("touchHint_1"));
            g.Do("click rotateArea." + release);
            Assert.False(brakes.AirBrakes);
            Assert.True(On("touchHint_0") && On("touchHint_1"));
        }
    }

    /// <summary>
    /// With the plane at yaw 90, the north layer's z is 90 to three decimal places.
    /// </summary>
    [Fact]
    public void RadarTurnsWithThePlane()
    {
        var g = new Game();
        g.Play();
        plane.transform.rotation = Quaternion.Euler(0, 90, 0);
        g.Do("plane 0 50 0");
        Assert.Equal(90, GameObject.Find("Northlayer").transform.localEulerAngles.z, 3);
        Quaternion before = GameObject.Find("MissionLayer").transform.localRotation;
        // Moving the plane 1500 along z turns the mission layer by at least a tenth of a degree.
        g.Do("plane 0 50 1500");
        Assert.NotEqual(before.eulerAngles.z, GameObject.Find("MissionLayer").transform.localRotation.eulerAngles.z, 1);
        // Changing only the height (150 to 450 at the same x and z) leaves the mission layer's
        // angle the same to two decimal places.
        g.Do("plane 300 150 0");
        float low = GameObject.Find("MissionLayer").transform.localEulerAngles.z;
        g.Do("plane 300 450 0");
        Assert.Equal(low, GameObject.Find("MissionLayer").transform.localEulerAngles.z, 2);
    }

    /// <summary>
    /// Level 0's triggers in order. Trigger 0 shows tutorialLvl1 for under 4 s, and triggers 1 and
    /// 2 show the slope and tutorial hints.
    /// </summary>
    [Fact]
    public void LevelZeroTutorialTriggers()
    {
        var g = new Game();
        g.Play();
        g.Do("touch TutorialTriggers_0");
        Assert.True(On("tutorialLvl1"));
        g.Do("wait 4");
        Assert.False(On("tutorialLvl1"));
        g.Do("touch TutorialTriggers_1", "touch TutorialTriggers_2");
        Assert.True(On("slope") && On("tutorial"));
        // Trigger 3 shows the tilt tutorial, frees the rigidbody's rotation and turns on both tilt
        // axes. 5 s later the tutorial and hint are gone.
        g.Do("touch TutorialTriggers_3");
        Assert.True(ui.Tilt_leftRight_tutorial.activeSelf);
        Assert.Equal(RigidbodyConstraints.None, plane.GetComponent<Rigidbody>().constraints);
        Assert.True(GameObject.Find("TiltSteerInputV").GetComponent<TiltInput>().isUpDownEnable && GameObject.Find("TiltSteerInputH").GetComponent<TiltInput>().isLeftRightEnable);
        g.Do("wait 5");
        Assert.False(ui.Tilt_leftRight_tutorial.activeSelf || On("tutorial"));
        // Trigger 5 types a message one letter at a time, so 0.45 s in the label is still empty.
        g.Do("touch TutorialTriggers_5", "wait 0.45");
        Assert.Equal("", Text("msgTxt"));
        // A 0.3 s pause and a resume come between, and after 3 more seconds the whole message is
        // in place, with typeSound printed.
        g.Do("wait 0.4", "click pauseBtnClicked_gamePlay", "wait 0.3", "click resumeBtnClicked_pause", "wait 3");
        Assert.Equal("Follow Blue Checkpoint.", Text("msgTxt"));
        Assert.Contains("typeSound", g.Output);
    }

    /// <summary>
    /// Stars seeded to 4 so levels 1 and 2 can be played. On level 1, trigger 4 shows the tilt
    /// tutorial until it is tapped away.
    /// </summary>
    [Fact]
    public void LevelOneAndTwoTutorialTriggersAndTaps()
    {
        var g = Saved("Star", 4);
        g.Play(1);
        g.Do("touch TutorialTriggers_4");
        Assert.True(ui.Tilt_leftRight_tutorial.activeSelf);
        g.Do("click tap_to_hide_leftRight_tutorial");
        Assert.False(ui.Tilt_leftRight_tutorial.activeSelf);
        g.Do("click pauseBtnClicked_gamePlay", "click menuBtnClicked_pause", "wait 3");
        g.Play(2);
        // On level 2 the first trigger's tilt tutorial hides itself within 3 s.
        g.Do("touch tutorial_trigger_1");
        Assert.True(ui.Tilt_leftRight_tutorial.activeSelf);
        g.Do("wait 3");
        Assert.False(ui.Tilt_leftRight_tutorial.activeSelf);
        // The second trigger shows the balloon tutorial, plays the checkpoint sound, logs
        // tutorial_Done with tutorial=2 and saves tutorial_Done_2 = 1.
        string hit = g.Do("touch tutorial_trigger_2");
        Assert.True(ui.hit_balloon_tutorial.activeSelf);
        Assert.Contains("collectCheckPointSound", hit);
        Assert.Contains("Analytics tutorial_Done tutorial=2", hit);
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial_Done_2"));
        g.Do("click tap_to_hide_airBaloon_tutorial");
        Assert.False(ui.hit_balloon_tutorial.activeSelf);
        // show_tilt_panel sets the arrow animator's isTop flag.
        g.Do("click show_tilt_panel");
        Assert.True(GameObject.Find("arrow").GetComponent<Animator>().GetBool("isTop"));
    }

    /// <summary>
    /// Touching the balloon first shrinks its holder to scale 0 and drops it below y 1000 and z
    /// 400.
    /// </summary>
    [Fact]
    public void CollectingABalloonCountsItsStar()
    {
        var g = new Game();
        g.Play();
        Transform holder = GameObject.Find("balloonHolder").transform;
        g.Do("touch airBaloon");
        Assert.Equal(0, holder.localScale.x);
        Assert.True(holder.position.y < 1000 && holder.position.z < 400);
        // Within 0.1 s the holder is hidden and reset to scale 1000 at y 1000. The balloon and
        // star sounds play, isFindStarforCoin is set and the effect is shown.
        string collected = g.Do("wait 0.1");
        Assert.False(holder.gameObject.activeSelf);
        Assert.Equal((1000f, 1000f), (holder.localScale.x, holder.position.y));
        Assert.Contains("collectBaloonSound", collected);
        Assert.Contains("starSound", collected);
        Assert.True(Game_Manager.isFindStarforCoin && On("effect"));
    }

    /// <summary>
    /// Each wall moves the plane 200 along one axis and keeps pitch 10 and roll 5. Front, Back,
    /// Left and Right also set yaw to 270, 90, 180 and 0. Up and Down keep the yaw of 45. Example:
    /// at (0, 100, 0), Front gives (−200, 100, 0).
    /// </summary>
    [Fact]
    public void WallsMoveThePlaneToTheOppositeFaceKeepingPitchAndRoll()
    {
        var g = new Game();
        g.Play();
        foreach (var (side, moved, yaw) in new[] { ("Front", new Vector3(-200, 0, 0), 270f), ("Back", new Vector3(200, 0, 0), 90f), ("Left", new Vector3(0, 0, -200), 180f),
            ("Right", new Vector3(0, 0, 200), 0f), ("Up", new Vector3(0, -200, 0), 45f), ("Down", new Vector3(0, 200, 0), 45f) })
        {
            plane.transform.rotation = Quaternion.Euler(10, 45, 5);
            g.Do("plane 0 100 0", "touch wall_" + side);
            // Compared as strings so floating-point noise below Vector3's printed precision
            // doesn't fail the check.
            Assert.Equal((moved + new Vector3(0, 100, 0)).ToString(), plane.transform.position.ToString());
            Assert.Equal(new Vector3(10, yaw, 5).ToString(), plane.transform.eulerAngles.ToString());
            Assert.Equal(RigidbodyConstraints.None, plane.GetComponent<Rigidbody>().constraints);
        }
    }

    /// <summary>
    /// Level 4 needs 8 stars. After skipping its demo, staying in the tornado gives negative x
    /// velocity and negative x angular velocity.
    /// </summary>
    [Fact]
    public void TornadoPushesThePlane()
    {
        var g = Saved("Star", 8);
        g.Play(4);
        g.Do("click skipBtnClicked_skip", "stay tornado");
        Assert.True(plane.GetComponent<Rigidbody>().velocity.x < 0 && plane.GetComponent<Rigidbody>().angularVelocity.x < 0);
    }

    /// <summary>
    /// Pitch effect is 1 and isOnGround true at heights 2.18, 4.5 and 0.8, and 0.3 and false at 6.
    /// So the ground check changes somewhere between 4.5 and 6 and is read again after every move.
    /// </summary>
    [Fact]
    public void WheelsSetThePitchEffectByGroundAndReleaseThePlaneAfterTakeoffFromLevel2()
    {
        var g = Saved("Star", 4);
        g.Play(1);
        var controller = plane.GetComponent<AeroplaneController>();
        foreach (var (y, pitch) in new[] { (2.18f, 1f), (6f, 0.3f), (4.5f, 1f), (6f, 0.3f), (0.8f, 1f) })
        {
            g.Do($"plane 0 {y} 0");
            Assert.Equal((pitch, pitch == 1), (controller.m_PitchEffect, planeWheelCollider.isOnGround));
        }
        // After takeoff on level 1 the rotation stays frozen. On level 2 it is freed and both tilt
        // axes are turned on.
        g.Do("plane 0 50 0");
        Assert.Equal(RigidbodyConstraints.FreezeRotation, plane.GetComponent<Rigidbody>().constraints);
        g.Do("click pauseBtnClicked_gamePlay", "click menuBtnClicked_pause", "wait 3");
        g.Play(2);
        g.Do("plane 0 50 0");
        Assert.Equal(RigidbodyConstraints.None, plane.GetComponent<Rigidbody>().constraints);
        Assert.True(GameObject.Find("TiltSteerInputV").GetComponent<TiltInput>().isUpDownEnable && GameObject.Find("TiltSteerInputH").GetComponent<TiltInput>().isLeftRightEnable);
    }

    /// <summary>
    /// Hitting the ground hides every panel and the plane, spawns a wreck and an explosion, and
    /// prints the destroy sound and two fail analytics lines with fail=1. The fail panel and sound
    /// follow 0.7 s later.
    /// </summary>
    [Fact]
    public void CrashingFailsTheLevel()
    {
        var g = new Game();
        g.Play();
        string crash = g.Do("hit earthMesh");
        Assert.Equal("", Panels());
        Assert.False(plane.activeSelf);
        Assert.True(On("destroyed_plane_0(Clone)") && On("Explosion(Clone)"));
        Assert.Contains("destroyPlaneSound", crash);
        Assert.Contains("Analytics level_fail_individual fail=1", crash);
        Assert.Contains("Analytics Level_Fail_VC_1 fail=1", crash);
        Assert.Contains("levelFailSound", g.Do("wait 0.7"));
        Assert.Equal("Fail_panel", Panels());
    }

    /// <summary>
    /// Retry removes the wreck, shows the plane again at y 2.18 and sets isRetryforCoin. Menu goes
    /// through loading and reaches the menu within 3 s.
    /// </summary>
    [Fact]
    public void FailPanelRetriesOrGoesToTheMenu()
    {
        var g = new Game();
        g.Play();
        g.Do("hit earthMesh", "wait 1", "click retryBtnClicked_fail");
        Assert.Equal("GamePlay_panel", Panels());
        Assert.False(On("destroyed_plane_0(Clone)"));
        Assert.True(plane.activeSelf && Game_Manager.isRetryforCoin);
        Assert.Equal(2.18f, plane.transform.position.y);
        g.Do("hit earthMesh", "wait 1", "click menuBtnClicked_fail");
        Assert.Equal("Loading_panel", Panels());
        g.Do("wait 3");
        Assert.Equal("Menu_panel", Panels());
    }

    /// <summary>
    /// Climbing to 600 completes level 0. With rateUs unset, the rate panel appears by 3.6 s, and
    /// Later leads on to the complete panel.
    /// </summary>
    [Fact]
    public void CompletingALevelAwardsStarsAndCoins()
    {
        var g = new Game();
        g.Play();
        Assert.Contains("levelCompleteSound", g.Do("plane 0 600 0"));
        Assert.True(On("completeCameraObj") && On("CompleteEffect"));
        g.Do("wait 3.6");
        Assert.Equal("RateUS_panel", Panels());
        g.Do("click laterBtnClicked_rateUs", "wait 3");
        Assert.Equal("Complete_panel", Panels());
        Assert.Equal(new[] { true, true, true }, Shown(ui.starObj.gameObject));
        Assert.Equal(("5000", "200", "300"), (Text("coinCompleteTxt"), Text("coinStarTxt"), Text("coinDontRetryTxt")));
        // All three stars are earned, so the coins become 1000 + 5000 + 200 + 300 = 6500, Star is
        // 3 and level_0 is 3.
        Assert.Equal((6500, 3, 3), (PlayerPrefs.GetInt("Coin"), PlayerPrefs.GetInt("Star"), PlayerPrefs.GetInt("level_0")));
        Assert.Contains("starCompleteSound", g.Output);
    }

    [Fact]
    public void CompletePanelButtons()
    {
        // rateUs seeded to 1, so each completion goes straight to the complete panel within 4 s.
        var g = Saved("rateUs", 1);
        string Complete() => g.Do("plane 0 600 0", "wait 4");
        g.Play();
        Complete();
        Assert.Equal("Complete_panel", Panels());
        // Restart clears isLevelCompleted and the complete camera and returns to gameplay.
        g.Do("click restartBtnClicked_complete");
        Assert.Equal("GamePlay_panel", Panels());
        Assert.False(On("completeCameraObj") || Game_Manager.isLevelCompleted);
        Complete();
        // nextBtnClicked_complete_new plays the following level at once, while
        // nextBtnClicked_complete goes to level selection and hides the airport.
        g.Do("click nextBtnClicked_complete_new");
        Assert.Equal((1, "GamePlay_panel"), (Game_Manager.levelIndex, Panels()));
        Assert.True(game.levels[1].activeSelf);
        g.Do("touch endTrigger", "wait 4", "click nextBtnClicked_complete");
        Assert.Equal("LevelSelection_panel", Panels());
        Assert.False(game.airPort.activeSelf);
        g.Do("click levelBtnClicked_levelSelection 0", "click startBtnClicked_levelSelection", "wait 1", "touch endTrigger", "wait 4", "click menuBtnClicked_complete", "wait 3");
        Assert.Equal("Menu_panel", Panels());
        // A separate run with 20 stars completes level 10, after which next shows
        // completeAllLevels_panel instead of another level. OK then returns to level selection.
        var last = Saved("rateUs", 1, "Star", 20);
        last.Play(10);
        last.Do("click skipBtnClicked_skip", "touch endTrigger", "wait 4", "click nextBtnClicked_complete_new");
        Assert.Equal("completeAllLevels_panel", Panels());
        last.Do("click okBtnClicked_completeAllLevel");
        Assert.Equal("LevelSelection_panel", Panels());
    }

    /// <summary>
    /// Pausing sets timeScale to 0 and stops the engine audio. Resuming restores 1 and prints the
    /// engine sound again.
    /// </summary>
    [Fact]
    public void PauseStopsTimeAndResumesRestartsOrLeaves()
    {
        var g = new Game();
        g.Play();
        g.Do("click pauseBtnClicked_gamePlay", "wait 0.3");
        Assert.Equal(("Pause_panel", 0f), (Panels(), Time.timeScale));
        Assert.False(plane.GetComponent<AudioSource>().isPlaying);
        Assert.Contains("sound Aeroplane: planeEngine_0", g.Do("click resumeBtnClicked_pause"));
        Assert.Equal(("GamePlay_panel", 1f), (Panels(), Time.timeScale));
        g.Do("click pauseBtnClicked_gamePlay", "click resumeBtnClicked_pause", "wait 0.3");
        Assert.Equal(("GamePlay_panel", 1f), (Panels(), Time.timeScale));
        // The third pause's output holds the Pause_ad interstitial line.
        Assert.Contains("interstitial Pause_ad", g.Do("click pauseBtnClicked_gamePlay", "wait 0.3"));
        // Restart from pause sets timeScale back to 1 and sets isRetryforCoin.
        g.Do("click restartBtnClicked_pause");
        Assert.Equal(("GamePlay_panel", 1f), (Panels(), Time.timeScale));
        Assert.True(Game_Manager.isRetryforCoin);
        g.Do("click pauseBtnClicked_gamePlay", "wait 0.3", "click menuBtnClicked_pause", "wait 3");
        Assert.Equal("Menu_panel", Panels());
    }

    /// <summary>
    /// The shop opens over the menu. Deal 0 ends on the no-rewarded panel, which OK closes.
    /// </summary>
    [Fact]
    public void ShopOffersNoRewardedAdShareCoinsAndUnpaidDeals()
    {
        var g = new Game();
        g.Do("click inAppBtnClicked");
        Assert.Equal("Menu_panel,InApp_panel", Panels());
        g.Do("click inAppBtnClicked_inApp 0");
        Assert.True(ui.noRewarded_panel.activeSelf);
        g.Do("click okBtnClicked_noRewarded");
        Assert.False(ui.noRewarded_panel.activeSelf);
        // Deal 1 prints a startActivity call within 0.5 s and adds 2000 coins: 1000 → 3000.
        Assert.Contains("startActivity", g.Do("click inAppBtnClicked_inApp 1", "wait 0.5"));
        Assert.Equal((3000, "3000"), (PlayerPrefs.GetInt("Coin"), Text("coinTxt")));
        // Deals 2 and 3 go to billing, which prints them as unpaid, so the coins stay at 3000.
        Assert.Contains("unpaid", g.Do("click inAppBtnClicked_inApp 2", "click inAppBtnClicked_inApp 3", "wait 1"));
        Assert.Equal(3000, game.get_coin());
        g.Do("click backBtnClicked_inApp");
        Assert.Equal("Menu_panel", Panels());
    }

    /// <summary>
    /// Rate us from the menu opens the store page for Application.identifier and saves rateUs = 1.
    /// </summary>
    [Fact]
    public void RateUsOpensTheStoreAndLeadsOnToTheCompletePanel()
    {
        var g = new Game();
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier, g.Do("click rateUsBtnClicked_menu"));
        Assert.Equal(1, PlayerPrefs.GetInt("rateUs"));
        // rateUs is reset to 0 so the rate panel appears after completing. Now opens the page,
        // clears all panels and brings the complete panel 0.4 s later.
        PlayerPrefs.SetInt("rateUs", 0);
        g.Play();
        g.Do("plane 0 600 0", "wait 4");
        Assert.Contains("OpenURL", g.Do("click nowBtnClicked_rateUs"));
        Assert.Equal("", Panels());
        g.Do("wait 0.4");
        Assert.Equal("Complete_panel", Panels());
        Assert.Equal(1, PlayerPrefs.GetInt("rateUs"));
    }

    /// <summary>
    /// Share prints a SEND intent of type text/plain whose text carries the store link for
    /// Application.identifier.
    /// </summary>
    [Fact]
    public void ShareSendsTheStoreLink()
    {
        var g = new Game();
        Assert.Contains("startActivity action=android.intent.action.SEND, type=text/plain, android.intent.extra.TEXT=Take off with me: https://play.google.com/store/apps/details?id=" + Application.identifier,
            g.Do("click shareBtnClicked_menu"));
    }

    /// <summary>
    /// No closes the quit overlay and leaves the menu.
    /// </summary>
    [Fact]
    public void QuitPanelAndQuitting()
    {
        var g = new Game();
        g.Do("click quitBtnClicked_menu");
        Assert.Equal("Menu_panel,Quit_panel", Panels());
        g.Do("click noBtnClicked_quit");
        Assert.Equal("Menu_panel", Panels());
        // A second example process reads commands from stdin with the same prefs file. After Yes
        // prints Application.Quit, the show command sent after it must never appear as "> show".
        var run = Process.Start(new ProcessStartInfo("dotnet", $"example.dll {g.prefs}") { RedirectStandardInput = true, RedirectStandardOutput = true });
        run.StandardInput.Write("click quitBtnClicked_menu\nclick yesBtnClicked_quit\nshow\n");
        run.StandardInput.Close();
        string printed = run.StandardOutput.ReadToEnd();
        run.WaitForExit();
        Assert.Contains("Application.Quit", printed);
        Assert.DoesNotContain("> show", printed);
    }

    /// <summary>
    /// Each Back presses Escape and waits 3 s before reading the panels.
    /// </summary>
    [Fact]
    public void BackKeyStepsBackFromEachPanel()
    {
        var g = Saved("Star", 20);
        void Back(string panels)
        {
            g.Do("key Escape", "wait 3");
            Assert.Equal(panels, Panels());
        }
        // On the menu, Escape opens the quit overlay and a second press closes it.
        Back("Menu_panel,Quit_panel");
        Back("Menu_panel");
        // Escape closes the no-rewarded panel before the shop.
        g.Do("click inAppBtnClicked", "click inAppBtnClicked_inApp 0");
        Back("Menu_panel,InApp_panel");
        Back("Menu_panel");
        // In the garage and level selection, Escape first closes the shop overlay and then steps
        // back one screen.
        g.Do("click playBtnClicked_menu", "click inAppBtnClicked");
        Back("Garaj_panel");
        Back("Menu_panel");
        g.Do("click playBtnClicked_menu", "click nextBtnClicked_garaj", "click inAppBtnClicked");
        Back("LevelSelection_panel");
        Back("Garaj_panel");
        // Escape on level 10's skip screen leads into gameplay.
        g.Play(10);
        Back("GamePlay_panel");
        // Escape closes each gameplay overlay, and timeScale is 1 afterwards.
        foreach (string overlay in new[] { "show_target_panel", "show_tilt_panel", "show_holdYourMobile_panel" })
        {
            g.Do("click " + overlay);
            Back("GamePlay_panel");
        }
        Assert.Equal(1f, Time.timeScale);
        // With both tutorials up, the first Escape closes only the tilt one.
        ui.Tilt_leftRight_tutorial.SetActive(true);
        ui.hit_balloon_tutorial.SetActive(true);
        Back("GamePlay_panel,hit_balloon_tutorial");
        // Escape pauses, then resumes.
        Back("GamePlay_panel");
        Back("Pause_panel");
        Back("GamePlay_panel");
        // With rateUs unset the rate panel is up. Escape gives the complete panel, then the menu.
        g.Do("touch endTrigger", "wait 4");
        Back("Complete_panel");
        Back("Menu_panel");
        g.Play(10);
        // Escape on the fail panel goes to the menu.
        g.Do("click skipBtnClicked_skip", "hit earthMesh", "wait 1");
        Back("Menu_panel");
        g.Play(10);
        // After the last level, Escape on the all-levels panel goes to level selection.
        g.Do("click skipBtnClicked_skip", "touch endTrigger", "wait 4", "click laterBtnClicked_rateUs", "click nextBtnClicked_complete_new");
        Back("LevelSelection_panel");
    }

    [Fact]
    public void OtherPanels()
    {
        var g = new Game();
        g.Play();
        // The target panel shows its text and holds timeScale at 0 until hidden.
        g.Do("click show_target_panel");
        Assert.Equal(("Sample Description Shown Here", 0f), (Text("targetText"), Time.timeScale));
        // The tilt panel is still up at 4.9 s and gone by 5.1 s.
        g.Do("click hide_target_panel", "click show_tilt_panel", "wait 4.9");
        Assert.Equal((false, 1f), (ui.target_panel.activeSelf, Time.timeScale));
        Assert.True(ui.Tilt_panel.activeSelf);
        g.Do("wait 0.2");
        Assert.False(ui.Tilt_panel.activeSelf);
        // Hiding the hold-your-mobile panel takes the centre offsets of both tilt axes from the
        // tilt reading given just before.
        g.Do("tilt 0.6 -0.7 -0.2", "click show_holdYourMobile_panel", "click hide_holdYourMobile_panel");
        Assert.False(ui.holdYourMobile_panel.activeSelf);
        Assert.Equal(15.95, GameObject.Find("TiltSteerInputV").GetComponent<TiltInput>().centreAngleOffset, 2);
        Assert.Equal(-40.60, GameObject.Find("TiltSteerInputH").GetComponent<TiltInput>().centreAngleOffset, 2);
        // The message trigger types "Fly low" into msgTxt within a second.
        g.Do("click showSpeedSliderTutorial", "click showMsgTrigger Fly low", "wait 1");
        Assert.True(On("tutorialSpeed"));
        Assert.Equal("Fly low", Text("msgTxt"));
        g.Do("click hideThisGameObject msgTriggerObj");
        Assert.False(ui.msgTriggerObj.activeSelf);
        // openURL prints the address it is given, and bannerInfoShow prints its text and puts it
        // in infoTxt.
        Assert.Contains("OpenURL https://example.com", g.Do("click openURL https://example.com"));
        Assert.Contains("banner :ready", g.Do("click bannerInfoShow ready"));
        Assert.Equal("ready", ui.infoTxt.text);
    }

    [Fact]
    public void LevelSelectionPathAndStars()
    {
        // With level_0 = 3 and level_1 = 2, the path between level cards shows the first five dots
        // green, the next five yellow and the rest white.
        var g = Saved("Star", 4, "level_0", 3, "level_1", 2);
        g.Do("click playBtnClicked_menu", "click nextBtnClicked_garaj", "wait 3");
        Color[] path = ui.dotedLinesObj_lvlSelection.Select(d => d.color).ToArray();
        Assert.All(path.Take(5), c => Assert.Equal(Color.green, c));
        Assert.All(path.Skip(5).Take(5), c => Assert.Equal(Color.yellow, c));
        Assert.All(path.Skip(10), c => Assert.Equal(Color.white, c));
        Assert.Equal(new[] { true, true, true }, Shown(ui.levelParentUI[0].transform.Find("starParent").gameObject));
        Assert.Equal(new[] { true, true, false }, Shown(ui.levelParentUI[1].transform.Find("starParent").gameObject));
    }

    [Fact]
    public void RunwayLightsCycle()
    {
        var g = new Game();
        g.Play();
        // Encodes the six runway lights as a 0/1 string by whether child 1's Light is enabled.
        string Lit() => string.Concat(Enumerable.Range(0, 6).Select(i => GameObject.Find("light_" + i).transform.GetChild(1).GetComponent<Light>().enabled ? "1" : "0"));
        var seen = new System.Collections.Generic.List<string> { Lit() };
        for (int i = 0; i < 3; i++)
        {
            g.Do("wait 0.7");
            seen.Add(Lit());
        }
        // Each 0.7 s step lights the next pair of the three, and the cycle returns to its start
        // after three steps. The lit lamp's child 0 material is green.
        Assert.Equal(new[] { "000011", "001100", "110000" }, seen.Take(3).OrderBy(s => s));
        Assert.Equal(seen[0], seen[3]);
        Assert.Equal(Color.green, GameObject.Find("light_" + seen[3].IndexOf('1')).transform.GetChild(0).GetComponent<MeshRenderer>().material.color);
    }

    [Fact]
    public void ShadowFollowsThePlaneAndTheShowerIsRemoved()
    {
        var g = new Game();
        g.Play();
        // The shadow sits at the plane's x and z at height 0. Its y angle is the plane's yaw plus
        // 180: 30 → 210.
        plane.transform.rotation = Quaternion.Euler(0, 30, 0);
        g.Do("plane 10 50 20");
        Transform shadow = GameObject.Find("planeShadow").transform;
        Assert.Equal((10f, 0f, 20f), (shadow.position.x, shadow.position.y, shadow.position.z));
        Assert.Equal(new Vector3(270, 0, 210).ToString(), shadow.localEulerAngles.ToString());
        // A copy of the water object carrying the helper script shows the shower clone at 2.4 s,
        // and it is gone by 2.6 s.
        Object.Instantiate(game.get_waterthroughObj()).AddComponent<helping_function_myScript>();
        g.Do("wait 2.4");
        Assert.True(On("WaterShower(Clone)"));
        g.Do("wait 0.2");
        Assert.False(On("WaterShower(Clone)"));
    }

    [Fact]
    public void SplashAsksForTheAdsSceneAfterThreeSeconds()
    {
        var g = new Game();
        // The object is created inactive so isAccountSplash is set before the script's start-up
        // methods run when it is activated.
        var splash = new GameObject("splash");
        splash.SetActive(false);
        splash.AddComponent<helping_function_myScript>().isAccountSplash = true;
        splash.SetActive(true);
        // The ads scene is requested between 2.9 s and 3.1 s.
        Assert.DoesNotContain("LoadScene", g.Do("wait 2.9"));
        Assert.Contains("LoadScene Ads_Initialization", g.Do("wait 0.2"));
    }

    [Fact]
    public void GradientColoursVerticesByHeight()
    {
        var g = new Game();
        var mesh = new VertexHelper();
        // Three vertices at heights 0, 5 and 10 span the gradient from bottom to top.
        foreach (float y in new[] { 0f, 5f, 10f }) mesh.AddVert(new UIVertex { position = new Vector3(0, y, 0) });
        GameObject.Find("Menu_panel").GetComponent<Gradient>().ModifyMesh(mesh);
        // The green channel goes from 0 to 255 with height, and the middle vertex gets 127.
        Assert.Equal(new byte[] { 0, 127, 255 }, Enumerable.Range(0, 3).Select(i =>
        {
            var v = new UIVertex();
            mesh.PopulateUIVertex(ref v, i);
            return v.color.g;
        }));
    }

    [Fact]
    public void AnimationEvents()
    {
        var g = new Game();
        g.Play();
        // Animation events print the swipe sound and the pop-up sound at 0.5 volume. They also set
        // TiltInput.isReadyForLevel1 and hide the shadow, and hide_my_parent on the front wheel
        // hides the plane.
        Assert.Contains("swipeSound", g.Do("click planeShadow.play_swipe_sound"));
        Assert.Contains("popUpSound x0.5", g.Do("click planeShadow.play_popUp_sound"));
        g.Do("click planeShadow.tiltInputEnable", "click planeShadow.hide_mySelf");
        Assert.True(TiltInput.isReadyForLevel1);
        Assert.False(On("planeShadow"));
        g.Do("click WheelFront.hide_my_parent");
        Assert.False(plane.activeSelf);
    }

    [Fact]
    public void ReadoutsAndFormats()
    {
        var g = new Game();
        g.Play();
        // Speed 120 reads "120 KM/S". Distance 1234.6 rounds to "1235 Mtr".
        g.Do("click setSpeed_gamePlay 120", "click set_targetDistance 1234.6");
        Assert.Equal(("120 KM/S", "1235 Mtr"), (Text("speedFlyingTxt"), Text("targetDistance")));
        Assert.InRange(ui.speedNeedle.localEulerAngles.z, 347, 349);
        // 3725 s = 3600 + 120 + 5, i.e. 1 h 2 min 5 s, each part padded to two digits.
        Assert.Equal("01 : 02 : 05", ui.Time_Format(3725));
    }
}
