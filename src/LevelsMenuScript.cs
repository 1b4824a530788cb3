/*
 * Draws a level-select screen with immediate-mode GUI. Start loads the button art from Resources,
 * forces landscape, and marks level 1 as playable in PlayerPrefs. Each OnGUI pass draws six level
 * tiles. A tile responds to clicks only when its "LockedLevel<n>" pref is 1; a click sets
 * isLoadingLevel and starts an async load of build index n, after which OnGUI draws only the
 * loading texture. Escape or the back button returns to MainMenu. All rects are fractions of the
 * screen size cached in w and h.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class LevelsMenuScript : MonoBehaviour
{
    public Texture2D MenuBackgroundTexture;
    public Rect levelFramePos;
    public Rect menuPos;
    private Texture2D levelFrame;

    public GUIStyle level1Texture;
    public GUIStyle level2Texture;
    public GUIStyle level3Texture;
    public GUIStyle level4Texture;
    public GUIStyle level5Texture;
    public GUIStyle level6Texture;
    /// <summary>
    /// Screen size in pixels, first read in the constructor and read again in Start after the
    /// orientation is set; every OnGUI rect is a fraction of these.
    /// </summary>
    float w;
    float h;
    public GUIStyle buttonStyle;
    public GUIStyle backButtonStyle;
    public GUIStyle backgroundTexture;
    public Texture StarTexture;
    public Texture StarActiveTexture;
    public Texture LevelLockedTexture;
    public Texture LoadingLevelTexture;
    private AsyncOperation asyncOperation;
    /// <summary>
    /// Once true, OnGUI draws only the loading texture, so the tiles and the back button vanish and
    /// no second level can be clicked.
    /// </summary>
    private bool isLoadingLevel = false;
    public int Page = 1;


    public GUIStyle NextStyle;
    public GUIStyle BackStyle;
    public GUIStyle labels;
    public LevelsMenuScript()
    {
        // Caches the screen size before Start runs; Start reads it again after setting the
        // orientation.
        this.w = Screen.width;
        this.h = Screen.height;
    }
    public virtual void Start()
    {
        // Hover and active share the "-on" art, so a pressed button looks the same as a hovered
        // one.
        this.NextStyle.normal.background = Resources.Load("b-off") as Texture2D;
        this.NextStyle.hover.background = Resources.Load("b-on") as Texture2D;
        this.NextStyle.active.background = Resources.Load("b-on") as Texture2D;
        this.BackStyle.normal.background = Resources.Load("n-off") as Texture2D;
        this.BackStyle.hover.background = Resources.Load("n-on") as Texture2D;
        this.BackStyle.active.background = Resources.Load("n-on") as Texture2D;
        this.backButtonStyle.normal.background = Resources.Load("back") as Texture2D;
        this.backButtonStyle.hover.background = Resources.Load("back-on") as Texture2D;
        this.backButtonStyle.active.background = Resources.Load("back-on") as Texture2D;
        this.level1Texture.normal.background = Resources.Load("LevelsMenu/Training1") as Texture2D;
        this.level1Texture.hover.background = Resources.Load("LevelsMenu/Training1_h") as Texture2D;
        this.level1Texture.active.background = Resources.Load("LevelsMenu/Training1_h") as Texture2D;
        this.level2Texture.normal.background = Resources.Load("LevelsMenu/Training2") as Texture2D;
        this.level2Texture.hover.background = Resources.Load("LevelsMenu/Training2_h") as Texture2D;
        this.level2Texture.active.background = Resources.Load("LevelsMenu/Training2_h") as Texture2D;
        this.level3Texture.normal.background = Resources.Load("LevelsMenu/Mission1") as Texture2D;
        this.level3Texture.hover.background = Resources.Load("LevelsMenu/Mission1_h") as Texture2D;
        this.level3Texture.active.background = Resources.Load("LevelsMenu/Mission1_h") as Texture2D;
        this.level4Texture.normal.background = Resources.Load("LevelsMenu/Mission2") as Texture2D;
        this.level4Texture.hover.background = Resources.Load("LevelsMenu/Mission2_h") as Texture2D;
        this.level4Texture.active.background = Resources.Load("LevelsMenu/Mission2_h") as Texture2D;
        this.level5Texture.normal.background = Resources.Load("LevelsMenu/Mission3") as Texture2D;
        this.level5Texture.hover.background = Resources.Load("LevelsMenu/Mission3_h") as Texture2D;
        this.level5Texture.active.background = Resources.Load("LevelsMenu/Mission3_h") as Texture2D;
        this.level6Texture.normal.background = Resources.Load("LevelsMenu/Mission4") as Texture2D;
        this.level6Texture.hover.background = Resources.Load("LevelsMenu/Mission4_h") as Texture2D;
        this.level6Texture.active.background = Resources.Load("LevelsMenu/Mission4_h") as Texture2D;
        this.LoadingLevelTexture = Resources.Load("loading") as Texture;
        this.LevelLockedTexture = Resources.Load("LevelsMenu/locked") as Texture;
        this.levelFrame = Resources.Load("bg-frame") as Texture2D;
        this.StarTexture = Resources.Load("off-stars") as Texture;
        this.StarActiveTexture = Resources.Load("on-stars") as Texture;
        this.labels.normal.textColor = Color.yellow;
        // GetFontSize(15) divides the shorter screen side by 15, e.g. a 480-high landscape screen
        // gives 32.
        this.labels.fontSize = this.GetFontSize(15);
        this.labels.alignment = TextAnchor.MiddleCenter;
        this.labels.font = Resources.Load("28 Days Later_0") as Font;
        // GetWidth(800) and GetHeight(480) map the 800x480 design size onto the real screen, so
        // menuPos covers the whole screen.
        this.menuPos = new Rect(0, 0, this.GetWidth(800), this.GetHeight(480));
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        this.w = Screen.width;
        this.h = Screen.height;
        // Level 1 is written as playable on every visit. Other levels stay locked unless their own
        // "LockedLevel<n>" key holds 1.
        PlayerPrefs.SetInt("LockedLevel1", 1);

        PlayerPrefs.Save();
    }

    public virtual void Update()
    {
        // Escape leaves by name, the same as the back button in OnGUI.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
    }

    /// <summary>
    /// Draws one tile at the given rect. The level number is both the suffix of the pref key and
    /// the build index passed to startLevel. A missing key reads as 0, so a level with no saved
    /// value shows as locked.
    /// </summary>
    public virtual void createLevelItem(int level, float x, float y, float w, float h, GUIStyle lvltextur)
    {
        // An open level is a button that starts loading it; a locked one is its art under the lock.
        if (PlayerPrefs.GetInt("LockedLevel" + level) == 1)
        {
            if (GUI.Button(new Rect(x, y, w, h), string.Empty, lvltextur))
            {
                // Set before starting the coroutine, so the next OnGUI pass switches to the
                // full-screen loading texture.
                this.isLoadingLevel = true;
                StartCoroutine(this.startLevel(level));
            }
        }
        else
        {
            GUI.Box(new Rect(x, y, w, h), string.Empty, lvltextur);
            GUI.DrawTexture(new Rect(x, y, w, h), this.LevelLockedTexture);
        }
    }

    /// <summary>
    /// Starts an async load of the given build index. Until the load is done, it writes the
    /// progress (0 to 1) each frame into the "_Progress" float of the material on the scene object
    /// named ProgressBar.
    /// </summary>
    public virtual IEnumerator startLevel(int level)
    {
        asyncOperation = Application.LoadLevelAsync(level);
        while (!asyncOperation.isDone)
        {
            // Yields first, so the lookup and the progress update run from the following frame
            // onward.
            yield return null;
            var progressBar = GameObject.Find("ProgressBar");
            progressBar.renderer.material.SetFloat("_Progress", asyncOperation.progress);
        }
    }

    public virtual void OnGUI()
    {
        if (this.isLoadingLevel)
        {
            // Covers the whole screen, hiding the tiles while the level loads.
            GUI.DrawTexture(new Rect(0, 0, this.w, this.h), this.LoadingLevelTexture);
        }
        else
        {
            // Two rows of three, placed as on the Maps screen.
            GUI.DrawTexture(new Rect(0, 0, this.w, this.h), this.MenuBackgroundTexture);
            // For example, on an 800x480 screen tile 1 sits at (168, 153.6) and measures 120 x
            // 115.2; the columns are at 0.21, 0.435 and 0.66 of the width.
            this.createLevelItem(1, this.w * 0.21f, this.h * 0.32f, this.w * 0.15f, this.h * 0.24f, this.level1Texture);
            this.createLevelItem(2, this.w * 0.435f, this.h * 0.32f, this.w * 0.15f, this.h * 0.24f, this.level2Texture);
            this.createLevelItem(3, this.w * 0.66f, this.h * 0.32f, this.w * 0.15f, this.h * 0.24f, this.level3Texture);
            // The second row reuses the three columns at 0.58 of the height.
            this.createLevelItem(4, this.w * 0.21f, this.h * 0.58f, this.w * 0.15f, this.h * 0.24f, this.level4Texture);
            this.createLevelItem(5, this.w * 0.435f, this.h * 0.58f, this.w * 0.15f, this.h * 0.24f, this.level5Texture);
            this.createLevelItem(6, this.w * 0.66f, this.h * 0.58f, this.w * 0.15f, this.h * 0.24f, this.level6Texture);
            // The back button is in the bottom-left corner, at the same fractions as the back
            // button on the Maps screen.
            if (GUI.Button(new Rect(this.w * 0.015f, this.h * 0.86f, this.w * 0.185f, this.h * 0.13f), string.Empty, this.backButtonStyle))
            {
                Application.LoadLevel("MainMenu");
            }
        }
    }

    public virtual int GetFontSize(float Ratio)
    {
        // Divides the smaller screen side by Ratio and truncates the result to an int.
        return (int)(Mathf.Min(Screen.width, Screen.height) / Ratio);
    }

    public virtual int GetHeight(int value)
    {
        // Uses integer math, so the percentage is truncated first. For example, 100 gives p =
        // 10000 / 480 = 20, not 20.83, and on a 720-high screen the result is 144. A value of 240
        // gives p = 50 and a result of 360.
        int p = value * 100 / 480;
        return Screen.height * p / 100;
    }

    public virtual int GetWidth(float value)
    {
        // The percentage stays a float, but the cast happens before the division by 100, so that
        // division is integer. For example, 400 on a 1280-wide screen gives p = 50, 1280 * 50 =
        // 64000, and 64000 / 100 = 640.
        float p = value * 100 / 800;
        return (int)(Screen.width * p) / 100;
    }

    public virtual void Main()
    {
    }
}
