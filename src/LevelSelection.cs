/*
 * Shows a level-select screen with one button for level 1, which loads that level if it is
 * unlocked; Escape returns to the main menu. Start loads the textures and sizes the rectangles
 * that OnGUI draws into, and drawLevel reads the saved "Level" preference to decide whether to
 * draw the button with the unlocked or the locked style.
 */
using UnityEngine;

[System.Serializable]
public class LevelSelection : MonoBehaviour
{
    public Texture2D levelFrame;

    public Texture2D backgroundScreen;

    public GUIStyle unlockStyle;
    public GUIStyle locked;
    public Rect backgroundScreenPos;
    public Rect levelslogoPos;
    public Rect levelFramePos;
    public Rect menuPos;

    public virtual void Start()
    {
        levelFrame = (Texture2D)Resources.Load("LevelsMenu/bg-frame");
        backgroundScreen = (Texture2D)Resources.Load("LevelsMenu/bg_black");
        unlockStyle.normal.background = (Texture2D)Resources.Load("unlocked");
        unlockStyle.hover.background = (Texture2D)Resources.Load("unlocked-on");
        unlockStyle.active.background = (Texture2D)Resources.Load("unlocked-on");
        locked.normal.background = (Texture2D)Resources.Load("locked");
        // All three rectangles are the full screen, since 800 and 480 map to 100% of the width and
        // height.
        backgroundScreenPos = new Rect(0, 0, GetWidth(800), GetHeight(480));
        menuPos = new Rect(0, 0, GetWidth(800), GetHeight(480));
        levelFramePos = new Rect(0, 0, GetWidth(800), GetHeight(480));
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
    }



    public virtual void OnGUI()
    {
        GUI.DrawTexture(backgroundScreenPos, levelFrame);

        GUI.BeginGroup(menuPos);
        // Positions are given as fractions of menuPos, so the button keeps the same relative place
        // on any resolution.
        drawLevel(1, 0.06f, 0.1f); // level1

        GUI.EndGroup();
    }

    public virtual void drawLevel(int level, float x, float y) // coordinates in %
    {
        // The height is a fraction of the width, not the height: on an 800x480 screen level 1 sits
        // at 48,48 and is 80x64 pixels.
        Rect levelRect = new Rect(x * menuPos.width, y * menuPos.height, 0.1f * menuPos.width, 0.08f * menuPos.width);

        bool isLocked;
        // The default of 1 keeps level 1 unlocked when no progress has been saved.
        if (PlayerPrefs.GetInt("Level", 1) >= level)
            isLocked = false;
        else
            isLocked = true;

        if (!isLocked)
        {
            if (GUI.Button(levelRect, string.Empty, unlockStyle))
                Application.LoadLevel(string.Empty + level);
        }
        else
        {
            if (GUI.Button(levelRect, string.Empty, locked))
            {

            }
        }
    }

    public virtual int GetHeight(float value)
    {
        // Converts a size on an 800x480 layout to the current screen: 240 on a 1080-pixel-high
        // screen gives 50%, so 540.
        float percentage = value * 100 / 480;
        return (int)(Screen.height * percentage / 100);

    }

    public virtual int GetWidth(float value)
    {
        float percentage = value * 100 / 800;
        return (int)(Screen.width * percentage / 100);

    }
}
