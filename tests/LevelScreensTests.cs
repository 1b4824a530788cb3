/*
 * Checks the Maps and LevelsMenu screens by clicking their buttons and reading the printed log. It
 * covers which levels open for the saved highest level, how Back and Escape return to scene 0, and
 * that the loading bar's progress rises before the scene loads.
 */
using UnityEngine;
using Xunit;

public class LevelScreensTests : Play
{
    [Fact]
    public void MapsOpensLevelsUpToTheHighestAchieved()
    {
        Start("Maps");
        // With no saved prefs, the highest level reads as 1, so the second button at (400, 200)
        // stays locked.
        Assert.Equal(1, PlayerPrefs.GetInt("HighestLevelAchieved"));
        Assert.DoesNotContain("LoadLevel", Run("click 400 200"));
        Assert.True(Drawn("lock"));
        // The short wait is needed for the scene load to appear in the output.
        string output = Run("click 200 200", "wait 0.1");
        Assert.Contains("Handheld.StartActivityIndicator()", output);
        Assert.Contains("Loaded scene 1 (1)", output);

        PlayerPrefs.SetInt("HighestLevelAchieved", 2);
        Start("Maps");
        Assert.Contains("Loaded scene 2 (2)", Run("click 400 200", "wait 0.1"));
    }

    [Fact]
    public void MapsBackAndEscapeReturnToMainMenu()
    {
        Start("Maps");
        Assert.Contains("Loaded scene 0 (MainMenu)", Run("click 50 440", "wait 0.1"));

        Start("Maps");
        string output = Run("key Escape", "wait 0.1");
        Assert.Contains("AudioSource.PlayOneShot(click, 1) on Maps", output);
        Assert.Contains("Loaded scene 0 (MainMenu)", output);
    }

    [Fact]
    public void LevelsMenuLoadsAnOpenLevelWithProgressShown()
    {
        Start("LevelsMenu");
        string output = Run("click 200 200", "wait 0.02");
        Assert.True(Drawn("loading"));
        output += Run("wait 0.1");
        int quarter = output.IndexOf("Material.SetFloat(\"_Progress\", 0.25)");
        int half = output.IndexOf("Material.SetFloat(\"_Progress\", 0.5)");
        // Using 0 as the lower bound also fails the test when 0.25 was never set, since IndexOf
        // then returns -1.
        Assert.InRange(quarter, 0, half);
        Assert.True(half < output.IndexOf("Loaded scene 1 (1)"));
    }

    [Fact]
    public void LevelsMenuLockedLevelDoesNothingAndBackReturnsToMainMenu()
    {
        Start("LevelsMenu");
        // Matching just "Load" rules out both a LoadLevel call and a "Loaded scene" line.
        Assert.DoesNotContain("Load", Run("click 400 200", "wait 0.1"));
        Assert.True(Drawn("locked"));
        Assert.Contains("Loaded scene 0 (MainMenu)", Run("click 50 440", "wait 0.1"));
    }
}
