/*
 * Drives the game through Engine and checks the printed screen, the animator triggers and the
 * saved values for each button. xUnit builds a new GameTests for each test, so each test starts
 * from a freshly loaded scene with no saved prefs and normal time.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    private readonly GameManager game;

    public GameTests()
    {
        // With no file, PlayerPrefs returns the defaults, giving score 0, level 1 and money 0.
        File.Delete("prefs.txt");
        // timeScale is static, and the pause test changes it.
        Time.timeScale = 1;
        Engine.LoadScene();
        game = GameManager.instance;
    }

    /// <summary>
    /// Reads a private GameManager field by name.
    /// </summary>
    private T Animators<T>(string name)
    {
        return (T)typeof(GameManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
    }

    [Fact]
    public void LaunchShowsSavedScoreAndLevel()
    {
        Assert.Equal("score 0 | level 1 next 2 | stages --- | money 0 | time 1 | shown: menuPanel quitButton", Engine.Screen());
        PlayerPrefs.SetInt("score", 7);
        PlayerPrefs.SetInt("level", 3);
        // The reload reads the saved values, and the next level shows as one more than the saved
        // level.
        Engine.LoadScene();
        Assert.StartsWith("score 7 | level 3 next 4", Engine.Screen());
    }

    [Fact]
    public void StartGameShowsGamePanelAndRunsPlayer()
    {
        Assert.EndsWith("shown: menuPanel gamePanel PauseButton", Engine.Press("StartGame"));
        Assert.Equal(["Out"], Animators<Animator>("menuAnim").triggers);
        Assert.Equal(["Move", "EnterTunnel"], Object.FindObjectOfType<Player>().anim.triggers);
    }

    [Fact]
    public void ReachedCounterAddsScoreAndBecomesLast()
    {
        // There is no last counter yet, so Pass reaches counters[0].
        Assert.StartsWith("score 1", Engine.Press("Pass"));
        Assert.Same(Object.FindObjectOfType<LevelGenerator>().counters[0], game.lastCounter);
    }

    [Fact]
    public void StageCompletedColoursAndAnimatesNewestMarker()
    {
        // One direct call plus one press completes two stages, so two markers are coloured and the
        // first two stage animators fire once each.
        game.StageCompleted();
        Assert.Contains("stages ##-", Engine.Press("StageCompleted"));
        Assert.Equal([1, 1, 0], Animators<Animator[]>("stageAnims").Select(anim => anim.triggers.Count));
    }

    [Fact]
    public void NextLevelRaisesLevelClearsMarkersAndSaves()
    {
        Engine.Press("Pass");
        game.StageCompleted();
        game.lastCounter.OpenGates();
        Assert.StartsWith("score 1 | level 2 next 3 | stages ---", Engine.Press("NextLevel"));
        // The material starts at the all-zero colour, which is not in colors, so one NewTheme step
        // picks index -1 + 1 = 0, which is white.
        Assert.Equal(Color.white, Object.FindObjectOfType<LevelTheme>().material.color);
        Assert.True(game.lastCounter.gates.All(gate => gate.activeSelf));
        // Reloading proves that the new level and score were saved.
        Engine.LoadScene();
        Assert.StartsWith("score 1 | level 2", Engine.Screen());
    }

    [Fact]
    public void ReviveHidesGameOverAndReopensLastCounterGates()
    {
        Assert.EndsWith("shown: gameOverPanel menuPanel quitButton", Engine.Press("GameOver"));
        Assert.EndsWith("shown: menuPanel quitButton PauseButton", Engine.Press("Revive"));
        Engine.Press("Pass");
        // Revive after a pass must leave the last counter's gates open, that is, inactive.
        game.Revive();
        Assert.DoesNotContain(game.lastCounter.gates, gate => gate.activeSelf);
    }

    [Fact]
    public void PauseTogglesTimeScaleAndPauseObjects()
    {
        Assert.EndsWith("time 0 | shown: menuPanel quitButton pause", Engine.Press("Pause"));
        // A second Pause restores time 1 and swaps the shown pause object for restart.
        Assert.EndsWith("time 1 | shown: menuPanel quitButton restart", Engine.Press("Pause"));
    }

    [Fact]
    public void QuitPanelNoticeAndStartButton()
    {
        game.NotIcon.SetActive(true);
        Assert.EndsWith("quitPanel quitButton NotIcon", Engine.Press("ShowQuitPanel"));
        Engine.Press("CloseQuitPanel");
        Engine.Press("NotCionClosePanel");
        Assert.EndsWith("shown: menuPanel quitButton startButton", Engine.Press("ShowStartButton"));
        game.GameQuits();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void RestartAndUpdateMoneyAskForSceneOne()
    {
        PlayerPrefs.SetInt("money", 5);
        game.UpdateMoney();
        Assert.Equal(1, SceneManager.requestedScene);
        Assert.Contains("money 5", Engine.Screen());
        Engine.LoadScene();
        // LoadScene cleared the request, so this assert shows that Restart itself asks for scene
        // 1.
        game.Restart();
        Assert.Equal(1, SceneManager.requestedScene);
    }
}
