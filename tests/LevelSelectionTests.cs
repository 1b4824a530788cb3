/*
 * Checks that level 1 on the selection screen opens under default progress but locks once the
 * saved Level is 0, and that Escape goes back to scene 0.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests : Play
{
    [Fact]
    public void LevelOneOpensOnlyWhileSavedProgressReachesIt()
    {
        Start("LevelSelection");
        Assert.Contains("Loaded scene 1 (1)", Run("click 60 60", "wait 0.1"));

        PlayerPrefs.SetInt("Level", 0);
        Start("LevelSelection");
        Assert.DoesNotContain("LoadLevel", Run("click 60 60", "wait 0.1"));
        Assert.True(Drawn("locked"));
    }

    [Fact]
    public void EscapeReturnsToMainMenu()
    {
        Start("LevelSelection");
        Assert.Contains("Loaded scene 0 (MainMenu)", Run("key Escape", "wait 0.1"));
    }
}
