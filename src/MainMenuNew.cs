/*
 * Draws the main menu with immediate-mode GUI. Start loads the button art and lays out rects by
 * scaling an 800x480 design to the screen. It also restores the mute state from the "Sound" pref
 * into AudioListener.pause. OnGUI picks its view in order: the about screen when showAbout is set,
 * the quit dialog when Quit is set, and otherwise the main buttons. Escape in Update toggles Quit
 * while isExit is true. Play loads LevelsMenu, the sound button flips mute and saves it at once,
 * and the more button opens a store page in the browser.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuNew : MonoBehaviour
{
    public Texture2D backgroundScreen1;
    public Texture2D backgroundScreen2;
    public Texture2D backgroundScreen3;
    public Texture2D logo;
    public Texture2D logo1;
    public Texture2D bottomLine;
    public Texture2D aboutUs;
    public GUIStyle soundStyle;
    public GUIStyle playStyle;
    public Texture2D soundOn;
    public Texture2D soundOff;
    public GUIStyle rateStyle;
    public GUIStyle moreStyle;
    public GUIStyle aboutStyle;
    public GUIStyle exitStyle;
    public GUIStyle backStyle;
    public Rect backgroundScreenPos1;
    public Rect backgroundScreenPos2;
    public Rect backgroundScreenPos3;
    public Rect logoPos;
    public Rect logoPos1;
    public Rect bottomLinePos;
    public Rect menuPos;
    public Rect playPos;
    public Rect soundPos;
    public Rect SahrePos;
    public Rect morePos;
    public Rect aboutCPos;
    public Rect exitPos;
    public Rect aboutPos;
    public Rect backPos;
    /// <summary>
    /// Escape opens or closes the quit dialog only while this is true.
    /// </summary>
    public bool isExit = true;
    public GUISkin guiskin;
    public bool mainSceen;
    public Texture quitmenu;
    public GUIStyle yes;
    public GUIStyle no;
    /// <summary>
    /// When true, OnGUI draws the quit dialog with its yes and no buttons over the background.
    /// </summary>
    public bool Quit;
    public GameObject banners;
    /// <summary>
    /// When true, OnGUI draws only the about screen; its back button clears the flag.
    /// </summary>
    public bool showAbout;
    /// <summary>
    /// Mirrors the "Sound" pref: true when it is "muted", and AudioListener.pause follows it.
    /// </summary>
    private bool muted;
    private bool isheyzapads = true;

    public virtual void Start()
    {
        // Makes the banner object visible when the menu starts.
        banners.active = true;
        this.backgroundScreen1 = Resources.Load("MainMenu/bg") as Texture2D;

        this.aboutUs = Resources.Load("aboutus") as Texture2D;
        this.playStyle.normal.background = Resources.Load("MainMenu/Start-off") as Texture2D;
        this.playStyle.hover.background = Resources.Load("MainMenu/Start-on") as Texture2D;
        this.playStyle.active.background = Resources.Load("MainMenu/Start-on") as Texture2D;
        this.rateStyle.normal.background = Resources.Load("MainMenu/share-off") as Texture2D;
        this.rateStyle.hover.background = Resources.Load("MainMenu/share-on") as Texture2D;
        this.rateStyle.active.background = Resources.Load("MainMenu/share-on") as Texture2D;
        this.moreStyle.normal.background = Resources.Load("MainMenu/more_off") as Texture2D;
        this.moreStyle.hover.background = Resources.Load("MainMenu/more-on") as Texture2D;
        this.moreStyle.active.background = Resources.Load("MainMenu/more-on") as Texture2D;
        this.soundStyle.normal.background = Resources.Load("MainMenu/sound_on") as Texture2D;
        this.soundStyle.hover.background = Resources.Load("MainMenu/sound_off") as Texture2D;
        this.soundStyle.active.background = Resources.Load("MainMenu/sound_off") as Texture2D;
        this.backStyle.normal.background = Resources.Load("back") as Texture2D;
        this.backStyle.hover.background = Resources.Load("back-on") as Texture2D;
        this.backStyle.active.background = Resources.Load("back-on") as Texture2D;
        // On a 1280x720 screen, GetWidth(800) = 1280 and GetHeight(480) = 720, so the background
        // fills the screen.
        this.backgroundScreenPos1 = new Rect(0, 0, this.GetWidth(800), this.GetHeight(480));
        // Play sits at design point (455, 250), which is (728, 375) on a 1280x720 screen.
        this.playPos = new Rect(this.GetWidth(455), this.GetHeight(250), this.GetWidth(220), this.GetWidth(100));
        this.soundPos = new Rect(this.GetWidth(680), this.GetHeight(50), this.GetWidth(100), this.GetHeight(59));
        this.SahrePos = new Rect(this.GetWidth(400), this.GetHeight(380), this.GetWidth(150), this.GetHeight(70));
        this.morePos = new Rect(this.GetWidth(580), this.GetHeight(380), this.GetWidth(150), this.GetHeight(70));
        this.exitPos = new Rect(this.GetWidth(720), this.GetHeight(380), this.GetWidth(72), this.GetHeight(72));
        this.aboutCPos = new Rect(0, 0, this.GetWidth(800), this.GetHeight(480));
        this.backPos = new Rect(this.GetWidth(10), this.GetHeight(438), this.GetWidth(104), this.GetHeight(40));
        // Any value other than "enabled" or "muted", including an unset key, is treated as sound
        // on, and "enabled" is written.
        if ((PlayerPrefs.GetString("Sound") != "enabled") && (PlayerPrefs.GetString("Sound") != "muted"))
        {
            this.muted = false;
            PlayerPrefs.SetString("Sound", "enabled");
        }
        else
        {
            if (PlayerPrefs.GetString("Sound") == "enabled")
            {
                this.muted = false;
            }
            else
            {
                if (PlayerPrefs.GetString("Sound") == "muted")
                {
                    this.muted = true;
                }
            }
        }
        // Applies the restored state; while AudioListener.pause is true, all audio in the game is
        // paused.
        AudioListener.pause = this.muted;
    }

    public virtual void Update()
    {
        // Each Escape press flips Quit, so a second press closes the dialog again.
        if (Input.GetKeyDown(KeyCode.Escape) && this.isExit)
        {
            if (this.Quit == true)
            {
                this.Quit = false;
            }
            else
            {
                if (this.Quit == false)
                {
                    this.Quit = true;
                }
            }
        }
    }

    public virtual void OnGUI()
    {
        // The about screen takes over the whole pass and returns early, so neither the dialog nor
        // the menu is drawn.
        if (this.showAbout)
        {
            this.showAboutWindow();
            return;
        }
        if (this.Quit == true)
        {
            GUI.DrawTexture(this.backgroundScreenPos1, this.backgroundScreen1);
            // The x position works out to 0.15 of the width, so the dialog panel spans from 0.15
            // to 0.85 horizontally and starts at 0.19 of the height.
            GUI.DrawTexture(new Rect((Screen.width * 0.55f) - (Screen.width * 0.4f), Screen.height * 0.19f, Screen.width * 0.7f, Screen.height * 0.6f), this.quitmenu);
            // Yes sits at (0.28w, 0.5h) and quits the application.
            if (GUI.Button(new Rect((Screen.width * 0.48f) - (Screen.width * 0.2f), (Screen.height * 0.6f) - (Screen.height * 0.1f), Screen.width * 0.15f, Screen.height * 0.13f), string.Empty, this.yes))
            {
                Application.Quit();
            }
            // No sits at (0.58w, 0.5h) and closes the dialog.
            if (GUI.Button(new Rect((Screen.width * 0.68f) - (Screen.width * 0.1f), (Screen.height * 0.6f) - (Screen.height * 0.1f), Screen.width * 0.15f, Screen.height * 0.13f), string.Empty, this.no))
            {
                this.mainSceen = true;
                this.Quit = false;
            }
        }
        // This is checked after the dialog, so pressing no draws the main menu in the same pass.
        if (this.Quit == false)
        {
            GUI.DrawTexture(this.backgroundScreenPos1, this.backgroundScreen1);
            if (GUI.Button(this.playPos, string.Empty, this.playStyle))
            {
                Application.LoadLevel("LevelsMenu");
            }
            // Only one sound button is drawn, with the icon of the current state. A click flips
            // muted, pauses or resumes audio, and saves the pref straight away, so Maps and later
            // runs read the new value.
            if (this.muted == false)
            {
                if (GUI.Button(this.soundPos, this.soundOn, this.guiskin.customStyles[0]))
                {
                    this.muted = true;
                    AudioListener.pause = true;
                    PlayerPrefs.SetString("Sound", "muted");
                    PlayerPrefs.Save();
                }
            }
            else
            {
                if ((this.muted == true) && GUI.Button(this.soundPos, this.soundOff, this.guiskin.customStyles[0]))
                {
                    AudioListener.pause = false;
                    this.muted = false;
                    PlayerPrefs.SetString("Sound", "enabled");
                    PlayerPrefs.Save();
                }
            }
            if (GUI.Button(this.SahrePos, string.Empty, this.rateStyle))
            {
            }
            // Opens an external store listing in the device browser.
            if (GUI.Button(this.morePos, string.Empty, this.moreStyle))
            {
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
            }
        }
    }

    /// <summary>
    /// Draws the about image over the whole screen, with a back button that returns to the menu on
    /// the next pass.
    /// </summary>
    public virtual void showAboutWindow()
    {
        GUI.DrawTexture(this.aboutCPos, this.aboutUs);
        if (GUI.Button(this.backPos, string.Empty, this.backStyle))
        {
            this.showAbout = false;
        }
    }

    public virtual int GetHeight(float value)
    {
        // Uses float math with a single truncation at the end. For example, 438 on a 720-high
        // screen gives exactly 657.
        float p = value * 100 / 480;
        return (int)(Screen.height * p / 100);
    }

    public virtual int GetWidth(float value)
    {
        // Works the same way as GetHeight but against the 800 design width, e.g. 720 on a
        // 1280-wide screen gives 1152.
        float p = value * 100 / 800;
        return (int)(Screen.width * p / 100);
    }

    public virtual void Main()
    {
    }
}
