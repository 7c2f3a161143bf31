/*
 * xUnit tests that drive a built level through Run and match patterns in its frame summaries. The
 * constructor builds a 3-kill, difficulty-2 level before each test, but PlayerPrefs and timeScale
 * persist between tests, so the coin test resets totalCoins first.
 */
using UnityEngine;
using Xunit;
using static Level;

public class LevelTests
{
    public LevelTests() => Build(3, 2);

    [Fact]
    public void HudShowsKillsScoreHealthAndAmmo() => Assert.StartsWith("Killed : 0/3 | Scores : 0 | HEALTH : 100 | 2 |", Run(""));

    [Fact]
    public void AddScoreAddsAndCountsOneKill()
    {
        Run("AddScore 10");
        // Scoring 10 and then 5 gives 15 points and two kills, one per AddScore.
        Assert.StartsWith("Killed : 2/3 | Scores : 15 |", Run("AddScore 5"));
    }

    [Fact]
    public void LevelClearsAtExactlyTheTarget()
    {
        // The expected 30 earned plus 2 bonus comes to 32 total coins only when starting from
        // zero.
        PlayerPrefs.SetInt("totalCoins", 0);
        Build(2, 2);
        Assert.DoesNotContain("EndGame", Run("AddScore 10"));
        string cleared = Run("AddScore 20");
        Assert.Contains("2/2 | Your Coins Earned : 30 | Bonus Coins : 2 | Your Coins Earned : 32 | active: GamePlayManager EndGamePanel Icon1 RelaodingProgress F16_Fighter Camera1 |", cleared);
        Assert.Matches("CriticalAlert .* totalCoins 32 \\| isLvCleared2 1$", Run("HP 39"));
    }

    [Fact]
    public void CriticalAlertShowsBelowFortyHealth()
    {
        Assert.DoesNotContain("Alert", Run("HP 40"));
        Assert.Matches("HEALTH : 39 .* CriticalAlert ", Run("HP 39"));
    }

    [Fact]
    public void GameOverShowsItsPanel() => Assert.Contains("GameOverPanel", Run("GameOver"));

    [Fact]
    public void ChangeWeaponShowsTheNextIconAndAmmoThenWraps()
    {
        // The index wraps modulo two: the 20-round weapon with Icon2, then back to the 2-round
        // weapon with Icon1.
        Assert.Matches("100 \\| 20 .* Icon2 R", Run("cangeWeapon"));
        Assert.Matches("100 \\| 2 .* Icon1 R", Run("cangeWeapon"));
    }

    [Fact]
    public void LaunchWeaponSpendsAmmoOnlyWhenActiveAndLoadedThenReloads()
    {
        Assert.Contains("100 | 2 |", Run("LaunchWeapon"));
        Run("LaunchWeapon");
        // The reload starts at 1 on the emptying shot and loses 0.25 a frame, reaching 0 on the
        // second empty frame, so the third prints 2 rounds again.
        Assert.Contains("0 | Reloading 0%", Run("LaunchWeapon"));
        Assert.Contains("0 | Reloading 25%", Run("LaunchWeapon"));
        Run("");
        Run("");
        Assert.Contains("100 | 2 | active", Run(""));
    }

    [Fact]
    public void SwitchCameraMovesToTheNextThenWraps()
    {
        Assert.Contains("Fighter Camera2 ", Run("switchCamera"));
        Assert.Contains("Fighter Camera1 ", Run("switchCamera"));
    }

    [Fact]
    public void PauseAndResumeUnlessTheResultsShow()
    {
        Assert.Matches("Manager PausePanel .* timeScale 0 ", Run("pauseButton"));
        Assert.Matches("Manager Icon1 .* timeScale 1 ", Run("resumeButton"));
        Build(1, 1);
        Run("pauseButton");
        Run("AddScore 0");
        Run("AddScore 0");
        Run("resumeButton");
        // Active names follow creation order, so no PausePanel between EndGamePanel and Icon1
        // means the pause panel stays hidden once the level has cleared.
        Assert.Matches("EndGamePanel Icon1 .* timeScale 1 ", Run("pauseButton"));
    }

    [Fact]
    public void BackToMainLoadsTheMenuUnpaused()
    {
        Run("pauseButton");
        Assert.Matches("LoadingPanel .* timeScale 1 \\| level MainMenu ", Run("backToMainButton"));
    }

    [Fact]
    public void JetRollPlaysItsAnimation() => Assert.Contains("played Jet_Roll ", Run("jet_roll"));

    [Fact]
    public void ReadyModeAppliesTheSkinUntilEscape()
    {
        Run("");
        Assert.Same(ui.skin, GUI.skin);
        Run("Escape");
        Assert.Equal(2, ui.Mode);
    }
}
