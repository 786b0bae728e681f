/*
 * These xUnit tests drive a scripted Game harness. Each test seeds PlayerPrefs through key and
 * value pairs, starts play and feeds text commands (touch, click, hit, wait, plane) through Do. It
 * then asserts on active child objects, UI text and saved prefs. UI and scene state are reached
 * through statics of Game imported with using static.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// The rules the jobs rest on.
public class RuleTests
{
    /// <summary>
    /// Returns the activeSelf flag of each direct child in child order, so {true,false,false} means
    /// only the first child is shown.
    /// </summary>
    static bool[] Shown(Transform parent) => Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i).gameObject.activeSelf).ToArray();

    [Fact]
    public void CompletionAwardsStarsForStarAndNoRetryAndKeepsTheBest()
    {
        var g = Saved("Star", 5, "level_2", 1, "rateUs", 1);
        g.Play(2);
        g.Do("touch airBaloon", "wait 0.1", "touch endTrigger", "wait 7");
        Assert.Equal(new[] { true, true, true }, Shown(ui.starObj.transform));
        // Star rises from 5 to 7, which is the 2 stars gained beyond level_2's saved best of 1,
        // and level_2 becomes 3.
        Assert.Equal((7, 3, 6500, "7"), (PlayerPrefs.GetInt("Star"), PlayerPrefs.GetInt("level_2"), PlayerPrefs.GetInt("Coin"), ui.starText[0].text));
        // Crashing and retrying makes the second finish a retried run.
        g.Do("click restartBtnClicked_complete", "hit earthMesh", "wait 1", "click retryBtnClicked_fail", "touch endTrigger", "wait 7");
        Assert.Equal(new[] { true, false, false }, Shown(ui.starObj.transform));
        Assert.Equal(("5000", "0", "0"), (Text("coinCompleteTxt"), Text("coinStarTxt"), Text("coinDontRetryTxt")));
        // Stars and level best stay put, and only the 5000 completion coins are added, since 6500
        // + 5000 = 11500.
        Assert.Equal((7, 3, 11500), (PlayerPrefs.GetInt("Star"), PlayerPrefs.GetInt("level_2"), PlayerPrefs.GetInt("Coin")));
    }

    [Fact]
    public void CoinsCountUpInStepsByTheirSize()
    {
        var g = Saved("rateUs", 1);
        g.Play();
        g.Do("plane 0 600 0", "wait 3.6");
        var seen = new[] { "coinCompleteTxt", "coinStarTxt", "coinDontRetryTxt" }.ToDictionary(t => t, t => new List<string>());
        // 150 steps of 0.02 s cover 3 s, and each distinct text value is recorded once in order.
        for (int i = 0; i < 150; i++)
        {
            g.Do("wait 0.02");
            foreach (var (text, values) in seen)
                if (values.LastOrDefault() != Text(text)) values.Add(Text(text));
        }
        // Eleven values, 0 to 5000 in steps of 500.
        Assert.Equal(Enumerable.Range(0, 11).Select(i => (i * 500).ToString()), seen["coinCompleteTxt"]);
        Assert.Equal(new[] { "0", "100", "200" }, seen["coinStarTxt"]);
        Assert.Equal(new[] { "0", "150", "300" }, seen["coinDontRetryTxt"]);
    }

    [Fact]
    public void SavedPlanesLoadWithTheReversedLockFlagAndFlooredPrices()
    {
        var g = Saved("plane_1_isLock", 2f, "plane_2_isLock", 0f, "plane_1_upgrade_price", 700.9f, "plane_2_unlock_price", 1499.7f,
            "plane_1_maxSpeed", 0.9f, "aeroplaneIndex", 1, "isSound", 0, "isMusic", 0, "Coin", 42);
        Aero_Plane second = game.garajAeroplaneParent.transform.GetChild(1).GetComponent<Aero_Plane>(), third = game.garajAeroplaneParent.transform.GetChild(2).GetComponent<Aero_Plane>();
        // A saved lock flag of 2 loads as unlocked and 0 as locked, and the float prices 700.9 and
        // 1499.7 are floored.
        Assert.Equal((false, true, 700, 1499), (second.isLock, third.isLock, second.upgrade_price, third.unlock_price));
        Assert.Equal(new[] { false, true, false }, Shown(game.garajAeroplaneParent.transform));
        Assert.Equal(new[] { false, false, true }, Enumerable.Range(0, 3).Select(i => ui.garajPlaneParent.GetChild(i).Find("coinIcon").gameObject.activeSelf));
        Assert.Equal("1499", ui.garajPlaneParent.GetChild(2).Find("Text").GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(GameObject.Find("Sound").GetComponent<AudioSource>().mute && GameObject.Find("Music").GetComponent<AudioSource>().mute);
        Assert.DoesNotContain("sound ", g.Output);
        g.Do("click playBtnClicked_menu");
        // A maxSpeed of 0.9 is shown as "90".
        Assert.Equal(("42", "90"), (Text("coinTxt"), Text("speedTxt")));
        Assert.Equal(new[] { true, false }, Shown(ui.next_or_unlock_btn.transform));
        Assert.Equal(new[] { true, false }, Shown(ui.selectOrLockObj.transform));
    }

    [Fact]
    public void LoadingToTheMenuRisesOnePercentAFrame()
    {
        var g = new Game();
        g.Play();
        g.Do("hit earthMesh", "wait 1", "click menuBtnClicked_fail", "wait 0.5");
        Assert.Equal("Loading... ( 27% )", Text("LoadingTxt"));
        // From 27%, 73 more percent over 1.46 s is one percent per 0.02 s frame.
        g.Do("wait 1.46");
        Assert.Equal(("Loading_panel", "Loading... ( 100% )"), (Panels(), Text("LoadingTxt")));
        g.Do("wait 0.02");
        Assert.Equal("Menu_panel", Panels());
    }
}
