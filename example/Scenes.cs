/*
 * Builds the game's scenes in code: Register gives Engine one builder per scene name, and Engine
 * runs that builder after it has cleared the old scene. Each builder makes its objects through
 * Make, adds colliders, labels and buttons through the small helpers, and fills private serialised
 * fields through Set by reflection. The level keeps its bullet and enemy templates under an
 * inactive holder and hands them to the player and the generator as field values.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The three scenes, built in code as Unity's scene files would hold them.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Engine looks builders up by this exact name, so loading a name that is not registered
        // throws KeyNotFoundException.
        Engine.AddScene("Logo", Logo);
        Engine.AddScene("Menus", Menus);
        Engine.AddScene("001", Level);
    }

    private static void Logo()
    {
        MainCamera();
        GameObject logo = new GameObject("Logo");
        logo.AddComponent<Logo>();
        logo.AddComponent<FixedRatio>();
    }

    private static void Menus()
    {
        MainCamera();
        Common();

        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        // Program's press command finds a button by its object name, so these names are the ones
        // to type.
        UIButton("Play", menu.PlayGame);
        UIButton("Quit", menu.QuitGame);

        // The 3D buttons, whose boxes sit on a child
        foreach ((string name, float x) in new[] { ("PlayButton", -2f), ("QuitButton", 2f) })
        {
            GameObject button = Make(name, new Vector3(x, 0, 0), null);
            button.tag = "Interactable Objects";
            button.AddComponent<InteractablePainkiller>();
            // Mesh takes its parent's x, -2 or 2, so the two boxes, each 2 wide, span -3 to -1 and
            // 1 to 3 and leave a gap between -1 and 1.
            Box(Make("Mesh", new Vector3(x, 0, 0), button.transform), new Vector3(2, 1, 1), false);
        }

        AdsManager ads = new GameObject("AdsManager").AddComponent<AdsManager>();
        UIButton("Ad", ads.ShowAd);
    }

    private static void Level()
    {
        MainCamera();
        Common();
        // The box is centred at y -0.5 and is 1 high, so its top lies at y 0; it is solid, while
        // the player, bullet and skill boxes are triggers.
        Box(Make("Ground", new Vector3(0, -0.5f, 0), null), new Vector3(30, 1, 30), false);

        // Prefabs are kept under an inactive holder, so they never run
        GameObject prefabs = Make("Prefabs", new Vector3(), null);
        // Once the holder is inactive, activeInHierarchy is false for everything under it, so
        // Engine.Step sends these objects no Start or update message and Program.Describe does not
        // count them.
        prefabs.SetActive(false);
        GameObject bullet = Make("Bullet", new Vector3(0, 0.5f, 0), prefabs.transform);
        Box(bullet, new Vector3(0.2f, 0.2f, 0.2f), true);
        bullet.AddComponent<BulletController>();
        GameObject red = Enemy("Enemy Red", prefabs.transform);
        GameObject blue = Enemy("Enemy Blue", prefabs.transform);

        GameObject player = Make("Player", new Vector3(0, 0.5f, 0), null);
        player.tag = "Player";
        Box(player, new Vector3(1, 1, 1), true);
        PlayerController controller = player.AddComponent<PlayerController>();
        // The spawn point is a child placed 1 unit ahead of the player on z, at the same height.
        Set(controller, "m_bulletSpawnPoint", Make("Bullet Spawn Point", new Vector3(0, 0.5f, 1), player.transform));
        Set(controller, "m_bulletPrefab", bullet);

        EnemyGenerator generator = new GameObject("EnemyGenerator").AddComponent<EnemyGenerator>();
        Set(generator, "m_enemyPrefab", red);
        Set(generator, "m_enemyPrefabBlue", blue);

        // A square path of side 8, and the bomb's skill on its first node
        GameObject path = Make("Path", new Vector3(), null);
        path.AddComponent<PathFollow>();
        foreach ((float x, float z) in new[] { (-4f, -4f), (-4f, 4f), (4f, 4f), (4f, -4f) })
        {
            Make("Node", new Vector3(x, 0.5f, z), path.transform);
        }

        GameObject skill = Make("Skill", new Vector3(-4, 0.5f, -4), null);
        // m_path receives the Path object itself, not its PathFollow component.
        Set(skill.AddComponent<Skill>(), "m_path", path);
        Box(skill, new Vector3(1, 1, 1), true);

        GameObject allInfo = new GameObject("AllInfo");
        allInfo.tag = "AllInfo";
        ManagerController manager = allInfo.AddComponent<ManagerController>();
        Set(manager, "m_gold", Label("Gold", "Gold\n0"));
        Set(manager, "m_playerHP", Label("HP Text", ""));
        Set(manager, "m_score", Label("Score", "Score\n0"));
        Set(manager, "m_loseMessage", Label("Lose Message", ""));
        Set(manager, "m_restartText", Label("Restart Text", ""));
        Set(manager, "m_hP", UIButton("HP", manager.UpgradeHealth));
        Set(manager, "m_bomb", UIButton("Bomb", manager.ActivateSkill));
        Set(manager, "m_skill", skill);
        // Loading a scene clears every old object, so this "Quit" never meets the menu's "Quit" in
        // Program.Find.
        UIButton("Quit", manager.QuitGame);
    }

    /// <summary>
    /// The main camera, top-down and orthographic.
    /// </summary>
    private static void MainCamera()
    {
        GameObject camera = Make("Main Camera", new Vector3(0, 10, 0), null);
        camera.tag = "MainCamera";
        // A 90 degree turn about X points the camera's forward, +Z, down along -Y, so
        // ScreenPointToRay casts rays toward the ground.
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        camera.AddComponent<Camera>();
    }

    /// <summary>
    /// The camera's scaling and 3D clicks, the event system and the music.
    /// </summary>
    private static void Common()
    {
        // Camera.main finds the camera by its "MainCamera" tag, so MainCamera must run first;
        // otherwise the lookup is null and this line throws.
        Camera.main.gameObject.AddComponent<ScalingObjects>();
        Camera.main.gameObject.AddComponent<WorldInteractionsPainkiller>();
        new GameObject("EventSystem").AddComponent<EventSystem>();
        GameObject music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<Background>();
    }

    private static GameObject Enemy(string name, Transform holder)
    {
        // Both enemy templates are built the same way and differ only in name.
        GameObject enemy = Make(name, new Vector3(0, 0.5f, 0), holder);
        enemy.tag = "Enemy";
        Box(enemy, new Vector3(1, 1, 1), false);
        enemy.AddComponent<EnemyController>();
        return enemy;
    }

    private static GameObject Make(string name, Vector3 position, Transform parent)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.position = position;
        return made;
    }

    private static void Box(GameObject owner, Vector3 size, bool isTrigger)
    {
        BoxCollider box = owner.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = isTrigger;
    }

    private static Text Label(string name, string text)
    {
        Text label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    private static Button UIButton(string name, UnityAction onClick)
    {
        Button button = new GameObject(name).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Sets a serialised private field, as the scene loader does.
    /// </summary>
    private static void Set(object target, string field, object value)
    {
        // Only instance fields that are not public and are declared on the target's own type are
        // found. A misspelt name makes GetField return null and this line throw
        // NullReferenceException, and a value of the wrong type makes SetValue throw
        // ArgumentException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
