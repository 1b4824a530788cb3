/*
 * Fills the engine's scene table in build order and builds each scene's objects when the engine
 * switches that scene in. Index 0 is MainMenu, indices 1 to 6 are the six levels, all built by
 * LevelScene, then LevelsMenu at 7, Maps at 8 and LevelSelection at 9. Each builder creates
 * GameObjects, which join the engine's object list as they are made, then adds script components
 * and sets the fields an inspector would.
 */
using UnityEngine;

/// <summary>
/// The build settings: each scene's objects and inspector values, set up as the scene files would.
/// Art that a scene holds rather than loads is a blank texture or clip with a name.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Clearing first keeps the indices fixed when Start runs again.
        Engine.Scenes.Clear();
        Engine.Scenes.Add(("MainMenu", MainMenuScene));
        for (int level = 1; level <= 6; level++)
        {
            Engine.Scenes.Add((level.ToString(), LevelScene));
        }
        Engine.Scenes.Add(("LevelsMenu", LevelsMenuScene));
        Engine.Scenes.Add(("Maps", MapsScene));
        Engine.Scenes.Add(("LevelSelection", () => new GameObject("LevelSelection").AddComponent(typeof(LevelSelection))));
    }

    private static void MainMenuScene()
    {
        MainMenuNew menu = (MainMenuNew)new GameObject("MainMenu").AddComponent(typeof(MainMenuNew));
        menu.guiskin = new GUISkin { customStyles = new[] { new GUIStyle() } };
        menu.guiskin.customStyles[0].normal.background = Art("sound");
        menu.quitmenu = Art("quitmenu");
        // yes and no are written into but not created here, which relies on AddComponent having
        // given any public GUIStyle field left null a new style.
        menu.yes.normal.background = Art("yes");
        menu.no.normal.background = Art("no");
        menu.banners = Banners();
    }

    private static void LevelsMenuScene()
    {
        LevelsMenuScript menu = (LevelsMenuScript)new GameObject("LevelsMenu").AddComponent(typeof(LevelsMenuScript));
        menu.MenuBackgroundTexture = Art("levels-background");
        new GameObject("ProgressBar").AddComponent(typeof(Renderer));
    }

    private static void MapsScene()
    {
        GameObject maps = new GameObject("Maps");
        maps.AddComponent(typeof(AudioSource));
        Maps script = (Maps)maps.AddComponent(typeof(Maps));
        script.mLevelBgStyle = Art("maps-background");
        script.banners = Banners();
    }

    /// <summary>
    /// The player stands 20 ahead of the enemy with a body collider (radius 1, centre 1 up) as its child;
    /// the enemy's head, belly and foot rays point straight ahead at it.
    /// </summary>
    private static void LevelScene()
    {
        // Both player objects carry the Player tag, and FindGameObjectWithTag returns the first in
        // creation order, which is this root.
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(0, 0, 20);
        player.AddComponent(typeof(vp_DamageReceiver));
        GameObject body = new GameObject("PlayerBody") { tag = "Player" };
        body.transform.parent = player.transform;
        // Transforms keep world values and parent is only a reference, so the body's position is
        // set in world terms, 1 above the player.
        body.transform.position = new Vector3(0, 1, 20);
        ((Collider)body.AddComponent(typeof(Collider))).radius = 1;

        GameObject enemy = new GameObject("MachineGunEnemy") { tag = "MachineGunEnemy" };
        enemy.AddComponent(typeof(Rigidbody));
        enemy.AddComponent(typeof(AudioSource));
        StaticEnemyAI1 ai = (StaticEnemyAI1)enemy.AddComponent(typeof(StaticEnemyAI1));
        GameObject model = new GameObject("EnemyModel");
        model.AddComponent(typeof(Animation));
        ai.model = model.transform;
        ai.pointingGunAnim = new AnimationClip { name = "pointingGun" };
        ai.fireStandingAnim = new AnimationClip { name = "fireStanding" };
        ai.dyingonBackAnim = new AnimationClip { name = "dyingOnBack" };
        ai.dyingOnBeltAnim = new AnimationClip { name = "dyingOnBelt" };
        ai.playerHit1 = new AudioClip { name = "playerHit1" };
        // The enemy sits at the origin with identity rotation, so its forward is +z. A ray along
        // it from the belly point (0, 1, 1) enters the body sphere at z 19, 18 further on. The
        // head and foot points sit 0.6 and 0.8 from the sphere's centre height, inside its radius
        // of 1.
        ai.head_rayCast = Point("head_rayCast", new Vector3(0, 1.6f, 1));
        ai.belly_rayCast = Point("belly_rayCast", new Vector3(0, 1, 1));
        ai.foot_rayCast = Point("foot_rayCast", new Vector3(0, 0.2f, 1));
        ai.flame = new GameObject("flame");
        ai.flamePos = Point("flamePos", new Vector3(0, 1.2f, 1));
        ai.detectionRange = 40;

        Enemy_Weapon_script weapon = (Enemy_Weapon_script)Point("EnemyWeapon", new Vector3(0, 1.2f, 1)).gameObject.AddComponent(typeof(Enemy_Weapon_script));
        weapon.bullet_prefab = new GameObject("bullet");
        weapon.InitPos = weapon.transform;
    }

    private static GameObject Banners()
    {
        GameObject banners = new GameObject("banners");
        banners.AddComponent(typeof(LeadboltAd));
        return banners;
    }

    /// <summary>
    /// Textures carry only a name, which is what Engine.Draws shows for them.
    /// </summary>
    private static Texture2D Art(string name)
    {
        return new Texture2D { name = name };
    }

    private static Transform Point(string name, Vector3 position)
    {
        Transform point = new GameObject(name).transform;
        point.position = position;
        return point;
    }
}
