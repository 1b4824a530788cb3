/*
 * Draws a level map with immediate-mode GUI. Start restores the audio pause state from the "Sound"
 * pref and loads the tile art. It also reads "HighestLevelAchieved", writing 1 to the pref when
 * the stored value is 0 or missing. OnGUI draws the background, a back button and six tiles in a
 * 3x2 grid. Level 1 is always clickable. Tile n, for n of 2 or more, loads build index n only once
 * the achieved level reaches n; otherwise its art is drawn with a lock over it. Each load calls
 * showLoading to start the device activity indicator before Application.LoadLevel.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Maps : MonoBehaviour
{
    /// <summary>
    /// Screen size in pixels, cached in Start; every rect in OnGUI and LevelsWithLocks is a
    /// fraction of it.
    /// </summary>
    private int w;
    private int h;
    public Texture2D mLevelBgStyle;
    public GUIStyle mLevel1Style;
    public GUIStyle mLevel2Style;
    public GUIStyle mLevel3Style;
    public GUIStyle mLevel4Style;
    public GUIStyle mLevel5Style;
    public GUIStyle mLevel6Style;
    public GUIStyle mBackButtonStyle;
    public GUIStyle mLockStyle;
    public GUIStyle mLockLevelStyle;
    private AudioSource audioSource;
    private Texture2D mLoading;
    private bool isLoading = false;
    /// <summary>
    /// Tiles numbered above this are drawn locked; it holds 0 until Start reads the pref.
    /// </summary>
    public int highest_level_achieved = 0;
    /// <summary>
    /// The tile and its lock overlay use the same fractions, so the lock covers the tile exactly.
    /// </summary>
    private float mLevelWidth = 0.15f;
    private float mLevelHeight = 0.24f;
    private float mLockWidth = 0.15f;
    private float mLockHeight = 0.24f;
    public AudioClip clicksound;
    public GameObject banners;

    public virtual void Start()
    {
        banners.active = true;
        this.w = Screen.width;
        this.h = Screen.height;
        // Sound stays on unless the main menu saved "Sound" as "muted".
        if (PlayerPrefs.GetString("Sound") != "muted")
        {
            AudioListener.pause = false;
        }
        else
        {
            AudioListener.pause = true;
        }
        this.mLockStyle.normal.background = Resources.Load("LevelsMenu/lock") as Texture2D;
        this.mLoading = Resources.Load("LOADING") as Texture2D;
        this.mBackButtonStyle.normal.background = Resources.Load("Buttons/Back") as Texture2D;
        this.mBackButtonStyle.hover.background = Resources.Load("Buttons/Back_h") as Texture2D;
        this.mLockLevelStyle.normal.background = Resources.Load("map2") as Texture2D;
        this.mLevel1Style.normal.background = Resources.Load("LevelsMenu/Traning1") as Texture2D;
        this.mLevel1Style.hover.background = Resources.Load("LevelsMenu/Traning1_h") as Texture2D;

        this.mLevel2Style.normal.background = Resources.Load("LevelsMenu/Traning2") as Texture2D;
        this.mLevel2Style.hover.background = Resources.Load("LevelsMenu/Traning2_h") as Texture2D;
        this.mLevel3Style.normal.background = Resources.Load("LevelsMenu/Mission1") as Texture2D;
        this.mLevel3Style.hover.background = Resources.Load("LevelsMenu/Mission1_h") as Texture2D;
        this.mLevel4Style.normal.background = Resources.Load("LevelsMenu/Mission2") as Texture2D;
        this.mLevel4Style.hover.background = Resources.Load("LevelsMenu/Mission2_h") as Texture2D;
        this.mLevel5Style.normal.background = Resources.Load("LevelsMenu/Mission3") as Texture2D;
        this.mLevel5Style.hover.background = Resources.Load("LevelsMenu/Mission3_h") as Texture2D;
        this.mLevel6Style.normal.background = Resources.Load("LevelsMenu/Mission4") as Texture2D;
        this.mLevel6Style.hover.background = Resources.Load("LevelsMenu/Mission4_h") as Texture2D;
        // GetInt returns 0 for a missing key.
        this.highest_level_achieved = PlayerPrefs.GetInt("HighestLevelAchieved");
        // A stored 0 is replaced by 1 in the prefs, but the field keeps 0 for this visit; 0 and 1
        // both lock tiles 2 to 6, so the screen looks the same either way.
        if (this.highest_level_achieved == 0)
        {
            PlayerPrefs.SetInt("HighestLevelAchieved", 1);
        }
        else
        {
            this.highest_level_achieved = PlayerPrefs.GetInt("HighestLevelAchieved");
        }
        // Writes the stored highest level to the Unity log.
        print(PlayerPrefs.GetInt("HighestLevelAchieved"));
        // Replaces any click sound set in the Inspector with the "click" clip from Resources.
        this.clicksound = Resources.Load("click") as AudioClip;
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Plays the click on this object's AudioSource and starts the activity indicator
            // before loading the main menu by name.
            this.audio.PlayOneShot(this.clicksound);
            StartCoroutine(this.showLoading());
            Application.LoadLevel("mainmenu");
        }
    }

    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, this.w, this.h), this.mLevelBgStyle);
        // The back button or Escape loads build index 0. On an 800x480 screen the button sits at
        // (12, 412.8) and measures 148 x 62.4.
        if (GUI.Button(new Rect(w * 0.015f, h * 0.86f, w * 0.185f, h * 0.13f), string.Empty, this.mBackButtonStyle) || Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
        // Tiles are drawn after the back button, and the loading strip after the tiles, so the
        // strip appears on top.
        this.LevelsWithLocks();
        if (this.isLoading)
        {
            GUI.DrawTexture(new Rect(w * 0.35f, h * 0.87f, w * 0.3f, h * 0.1f), this.mLoading);
        }
    }

    /// <summary>
    /// Lays out six fixed slots: columns at 0.21, 0.435 and 0.66 of the width, and rows at 0.32 and
    /// 0.58 of the height; slot n loads build index n. For example, with highest_level_achieved =
    /// 3, tiles 1 to 3 are buttons and tiles 4 to 6 are plain boxes with the lock drawn over them.
    /// </summary>
    public virtual void LevelsWithLocks()
    {
        // Level 1 is drawn without any check, so it is always playable.
        if (GUI.Button(new Rect(w * 0.21f, h * 0.32f, w * this.mLevelWidth, h * this.mLevelHeight), string.Empty, this.mLevel1Style))
        {
            StartCoroutine(this.showLoading());
            Application.LoadLevel(1);
        }
        if (this.highest_level_achieved < 2)
        {
            // A locked slot uses GUI.Box, which shows the art without reacting to clicks; the lock
            // box is drawn second so it appears above the art.
            GUI.Box(new Rect(w * 0.435f, h * 0.32f, w * this.mLevelWidth, h * this.mLevelHeight), string.Empty, this.mLevel2Style);
            GUI.Box(new Rect(w * 0.435f, h * 0.32f, w * this.mLockWidth, h * this.mLockHeight), string.Empty, this.mLockStyle);
        }
        else
        {
            if (GUI.Button(new Rect(w * 0.435f, h * 0.32f, w * this.mLevelWidth, h * this.mLevelHeight), string.Empty, this.mLevel2Style) && (this.highest_level_achieved >= 2))
            {
                StartCoroutine(this.showLoading());
                Application.LoadLevel(2);
            }
        }
        if (this.highest_level_achieved < 3)
        {
            GUI.Box(new Rect(w * 0.66f, h * 0.32f, w * this.mLevelWidth, h * this.mLevelHeight), string.Empty, this.mLevel3Style);
            GUI.Box(new Rect(w * 0.66f, h * 0.32f, w * this.mLockWidth, h * this.mLockHeight), string.Empty, this.mLockStyle);
        }
        else
        {
            if (GUI.Button(new Rect(w * 0.66f, h * 0.32f, w * this.mLevelWidth, h * this.mLevelHeight), string.Empty, this.mLevel3Style) && (this.highest_level_achieved >= 3))
            {
                StartCoroutine(this.showLoading());
                Application.LoadLevel(3);
            }
        }
        if (this.highest_level_achieved < 4)
        {
            GUI.Box(new Rect(w * 0.21f, h * 0.58f, w * this.mLevelWidth, h * this.mLevelHeight), string.Empty, this.mLevel4Style);
            GUI.Box(new Rect(w * 0.21f, h * 0.58f, w * this.mLockWidth, h * this.mLockHeight), string.Empty, this.mLockStyle);
        }
        else
        {
            if (GUI.Button(new Rect(w * 0.21f, h * 0.58f, w * this.mLevelWidth, h * this.mLevelHeight), string.Empty, this.mLevel4Style) && (this.highest_level_achieved >= 4))
            {
                StartCoroutine(this.showLoading());
                Application.LoadLevel(4);
            }
        }
        if (this.highest_level_achieved < 5)
        {
            GUI.Box(new Rect(w * 0.435f, h * 0.58f, w * this.mLevelWidth, h * this.mLevelHeight), string.Empty, this.mLevel5Style);
            GUI.Box(new Rect(w * 0.435f, h * 0.58f, w * this.mLockWidth, h * this.mLockHeight), string.Empty, this.mLockStyle);
        }
        else
        {
            if (GUI.Button(new Rect(w * 0.435f, h * 0.58f, w * this.mLevelWidth, h * this.mLevelHeight), string.Empty, this.mLevel5Style) && (this.highest_level_achieved >= 5))
            {
                StartCoroutine(this.showLoading());
                Application.LoadLevel(5);
            }
        }
        if (this.highest_level_achieved < 6)
        {
            GUI.Box(new Rect(w * 0.66f, h * 0.58f, w * this.mLevelWidth, h * this.mLevelHeight), string.Empty, this.mLevel6Style);
            GUI.Box(new Rect(w * 0.66f, h * 0.58f, w * this.mLockWidth, h * this.mLockHeight), string.Empty, this.mLockStyle);
        }
        else
        {
            if (GUI.Button(new Rect(w * 0.66f, h * 0.58f, w * this.mLevelWidth, h * this.mLevelHeight), string.Empty, this.mLevel6Style) && (this.highest_level_achieved >= 6))
            {
                StartCoroutine(this.showLoading());
                Application.LoadLevel(6);
            }
        }
    }

    public virtual int GetFontSize(int Ratio)
    {
        // Uses integer division, e.g. 480 / 15 = 32.
        return Mathf.Min(Screen.width, Screen.height) / Ratio;
    }

    /// <summary>
    /// Sets the large indicator style and starts the device activity indicator, then ends after a
    /// zero-second wait; callers start it just before LoadLevel.
    /// </summary>
    public virtual IEnumerator showLoading()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }

    public virtual void Main()
    {
    }
}
