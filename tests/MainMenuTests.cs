/*
 * Drives the main menu (scene 0) with clicks and keys and checks the effects. Play opens
 * LevelsMenu, and the sound button pauses the AudioListener and saves the choice under Sound. More
 * opens the store page, Escape toggles a quit prompt, the About panel replaces the menu, and a
 * failed ad module asks for a display ad. Maps follows the saved mute.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
    [Fact]
    public void PlayOpensLevelsMenu()
    {
        Start("0");
        Assert.Contains("Loaded scene 7 (LevelsMenu)", Run("click 500 300", "wait 0.1"));
    }

    [Fact]
    public void SoundButtonMutesAndUnmutesAndASavedMuteHoldsAfterRestart()
    {
        Start("0");
        Run("click 700 70");
        Assert.True(AudioListener.pause);
        Assert.Equal("muted", PlayerPrefs.GetString("Sound"));

        // Pause is cleared by hand so that the check after the restart proves the saved "muted" is
        // applied again on start.
        AudioListener.pause = false;
        Start("0");
        Assert.True(AudioListener.pause);

        Run("click 700 70");
        Assert.False(AudioListener.pause);
        Assert.Equal("enabled", PlayerPrefs.GetString("Sound"));
    }

    [Fact]
    public void UnknownSavedSoundIsResetToEnabled()
    {
        // An unrecognised saved value starts the menu as enabled and overrides the paused listener
        // set here.
        PlayerPrefs.SetString("Sound", "loud");
        AudioListener.pause = true;
        Start("0");
        Assert.Equal("enabled", PlayerPrefs.GetString("Sound"));
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void MoreOpensTheStorePage()
    {
        Start("0");
        Assert.Contains("Application.OpenURL(\"https://play.google.com/store/apps/developer?id=Example+Studio\")", Run("click 600 400"));
    }

    [Fact]
    public void QuitPromptTogglesClosesWithNoAndQuitsWithYes()
    {
        Start("0");
        Run("key Escape");
        Assert.True(Drawn("quitmenu"));
        Run("key Escape");
        Assert.False(Drawn("quitmenu"));

        Run("key Escape");
        // The button at (500, 260) acts as No: it closes the prompt without loading a scene or
        // quitting.
        Assert.DoesNotContain("LoadLevel", Run("click 500 260", "wait 0.1"));
        Assert.False(Drawn("quitmenu"));
        Assert.False(Engine.Quit);

        Run("key Escape", "click 250 260");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void AboutPanelShowsUntilItsBackIsClicked()
    {
        Start("0");
        MainMenuNew menu = Script<MainMenuNew>("MainMenu");
        // showAbout is set directly, and the short wait lets a frame draw the panel.
        menu.showAbout = true;
        Run("wait 0.02");
        Assert.True(Drawn("aboutus"));
        Assert.False(Drawn("Start-off"));

        Run("click 50 450", "wait 0.02");
        Assert.False(menu.showAbout);
        Assert.True(Drawn("Start-off"));
    }

    [Fact]
    public void ModuleFailedEventRequestsADisplayAd()
    {
        Start("0");
        string output = Run("send banners onModuleFailedEvent");
        Assert.Contains("AdController.initAdWithSectionId(\"YOUR_SECTION_ID\", 1)", output);
        Assert.Contains("AdController.loadAdToCache()", output);
        Assert.Contains("AdController.loadAd()", output);
    }

    [Fact]
    public void MapsPausesSoundOnlyWhenTheMenuSavedMuted()
    {
        PlayerPrefs.SetString("Sound", "muted");
        Start("Maps");
        Assert.True(AudioListener.pause);

        PlayerPrefs.SetString("Sound", "enabled");
        Start("Maps");
        Assert.False(AudioListener.pause);
    }
}
