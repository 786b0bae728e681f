using UnityEngine;
using Xunit;
using static Game;

public class JobTests
{
    [Fact]
    public void GameStartShowsTheMenuWithSavedProgress()
    {
        var g = new Game();
        Assert.Equal("Menu_panel", Panels());
        Assert.Equal("1000", Text("coinTxt"));
        Assert.Contains("sound Music: menuSound", g.Output);
        Assert.Equal(1000, PlayerPrefs.GetInt("Coin"));
    }
}
