using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        File.Delete("prefs.txt");
        Time.timeScale = 1;
        Engine.LoadScene();
    }

    [Fact]
    public void LaunchShowsSavedScoreAndLevel()
    {
        Assert.Equal("score 0 | level 1 next 2 | stages --- | money 0 | time 1 | shown: menuPanel quitButton", Engine.Screen());
        PlayerPrefs.SetInt("score", 7);
        PlayerPrefs.SetInt("level", 3);
        Engine.LoadScene();
        Assert.StartsWith("score 7 | level 3 next 4", Engine.Screen());
    }
}
