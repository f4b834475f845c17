// The example host's scenes, prefabs and level data, built in code on the stand-in engine where Unity
// would load them from assets; serialized private fields are set as Unity's loader sets them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using RTS_Cam;

public static class Scenes
{
    /// <summary>
    /// Tile puts every tile on this layer, and BuildGame gives PlayerInput the mask 1 &lt;&lt; 8 =
    /// 256, which holds only this layer's bit.
    /// </summary>
    public const int TilesLayer = 8;
    // The buttons of the scene last built, which the host can press.
    public static List<Button> buttons = new List<Button>();
    // Prints what the scene last built shows beside its buttons.
    public static Action screen;
    // Set when a scene is built, so that the host runs the frame that starts it.
    public static bool built;

    public static void Register()
    {
        // The indices are the numbers Program.Main reads from its first argument.
        SceneManager.AddScene(0, BuildMenu);
        SceneManager.AddScene(1, BuildGame);
        SceneManager.AddScene(2, BuildDemo);
    }

    static void BuildMenu()
    {
        // Begin comes first so the previous scene's buttons and screen are dropped before this
        // scene adds its own.
        Begin();
        Menu menu = new GameObject("menu").AddComponent<Menu>();
        Button play = NewButton("play", menu.transform);
        Button exit = NewButton("exit", menu.transform);
        Set(menu, "play", play);
        Set(menu, "exit", exit);
        play.onClick.AddListener(menu.OnClickPlay);
        exit.onClick.AddListener(menu.OnClickExit);
    }

    static void BuildGame()
    {
        Begin();
        NewMainCamera();
        GameObject managerObject = new GameObject("game manager");
        GameManager manager = managerObject.AddComponent<GameManager>();
        // The cast makes the boxed value a LayerMask, not an int, since FieldInfo.SetValue applies
        // no implicit conversion.
        Set(managerObject.AddComponent<PlayerInput>(), "layer", (LayerMask)(1 << TilesLayer));
        AudioSource audioSource = managerObject.AddComponent<AudioSource>();
        List<GameProperties> levels = Levels();
        // The public field gets the first level; the private list holds both.
        manager.gameProperties = levels[0];
        Set(manager, "levels", levels);
        Set(manager, "audioSource", audioSource);
        Set(manager, "pop", new AudioClip { name = "pop" });
        Set(manager, "grow", new AudioClip { name = "grow" });

        GridCreator gridCreator = new GameObject("grid creator").AddComponent<GridCreator>();
        Transform grid = new GameObject("grid").transform;
        // PrintGrid reads the tiles as children of this transform, so the same grid goes to both.
        gridCreator.gridParent = grid;
        Set(gridCreator, "tile", Tile());
        Set(manager, "gridCreator", gridCreator);

        AbilityPanel panel = new GameObject("ability panel").AddComponent<AbilityPanel>();
        // Each ability button carries the tile type it picks; NewAbilityButton sets the order its
        // listeners run in.
        panel.seedButton = NewAbilityButton("seed", panel.transform, panel.OnClickSeed, TileType.Green, manager);
        panel.fertileButton = NewAbilityButton("fertile", panel.transform, panel.OnClickFertile, TileType.Fertile, manager);
        panel.scorchButton = NewAbilityButton("scorch", panel.transform, panel.OnClickScorch, TileType.Scorched, manager);
        Set(manager, "abilityPanel", panel);
        TextMeshProUGUI money = NewText("money", null);
        Set(manager, "money", money);

        GameObject dialog = new GameObject("dialog");
        TextMeshProUGUI title = NewText("title", dialog.transform);
        TextMeshProUGUI oneLiner = NewText("one-liner", dialog.transform);
        Button retry = NewButton("retry", dialog.transform);
        Button next = NewButton("next", dialog.transform);
        retry.onClick.AddListener(manager.Restart);
        next.onClick.AddListener(manager.NextLevel);
        NewButton("exit", dialog.transform).onClick.AddListener(manager.Exit);
        // While hidden, the dialog's buttons are not active in the hierarchy, so Press ignores
        // them and PrintScreen leaves them out until the dialog is shown.
        dialog.SetActive(false);
        Set(manager, "gameOver", dialog);
        Set(manager, "dialogTitle", title);
        Set(manager, "oneLinerText", oneLiner);
        Set(manager, "retry", retry);
        Set(manager, "nextLevel", next);

        // The printer closes over this scene's objects and stays tied to them until the next Begin
        // replaces it.
        screen = () =>
        {
            Console.WriteLine("money: " + money.text);
            // gameProperties is read at each print, so the grid size used is whatever the manager
            // holds at that moment.
            PrintGrid(grid, manager.gameProperties);
            foreach (AudioClip clip in audioSource.played)
            {
                Console.WriteLine("sound: " + clip.name);
            }
            // Clearing after printing shows each played sound once.
            audioSource.played.Clear();
            if (dialog.activeSelf)
            {
                Console.WriteLine(title.text + " " + oneLiner.text);
            }
        };
    }

    static void BuildDemo()
    {
        Begin();
        GameObject mainCamera = NewMainCamera();
        // Both scripts sit on the main camera; TargetSelector gets the tag that NewTarget puts on
        // each target.
        RTS_Camera rtsCamera = mainCamera.AddComponent<RTS_Camera>();
        mainCamera.AddComponent<TargetSelector>().targetsTag = "Target";

        DemoScene demo = new GameObject("demo").AddComponent<DemoScene>();
        demo.btn45 = NewButton("45", demo.transform);
        demo.btn90 = NewButton("90", demo.transform);

        GameObject ground = new GameObject("ground");
        // A 20 x 1 x 20 box centred at y -0.5 has its top at y 0, so the targets at y 1 sit above
        // it.
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
        Rigidbody[] targets = { NewTarget("target 1", new Vector3(2, 1, 3)), NewTarget("target 2", new Vector3(-4, 1, -2)) };

        screen = () =>
        {
            Transform t = mainCamera.transform;
            Console.WriteLine("camera pitch " + t.localEulerAngles.x + " at " + t.position + ", following "
                + (rtsCamera.target != null ? rtsCamera.target.gameObject.name : "nothing"));
            foreach (Rigidbody target in targets)
            {
                Console.WriteLine(target.gameObject.name + " at " + target.transform.position + " spins " + target.angularVelocity);
            }
        };
    }

    static void Begin()
    {
        buttons.Clear();
        screen = null;
        // Program.Frame reads built to run one more frame, in which the new scene's Start runs.
        built = true;
    }

    // The class's defaults, but with scorch every 5 s (at 0.5 s it keeps most tiles scorched and no
    // level ends); level 2 has a 12 x 12 grid.
    static List<GameProperties> Levels()
    {
        GameProperties first = ScriptableObject.CreateInstance<GameProperties>();
        GameProperties second = ScriptableObject.CreateInstance<GameProperties>();
        second.xSize = 12;
        second.ySize = 12;
        foreach (GameProperties level in new[] { first, second })
        {
            level.scorchTickTime = 5;
            // Both levels get the same one-liners, added to whatever lists the class starts with.
            level.oneLinersWin.Add("The land is green again.");
            level.oneLinersLose.Add("The plague took the land.");
        }
        return new List<GameProperties> { first, second };
    }

    static GameObject Tile()
    {
        GameObject tile = new GameObject("tile");
        tile.layer = TilesLayer;
        tile.AddComponent<BoxCollider>();
        // Order matters: block is child 0 and highlight child 1, which PrintGrid reads with
        // GetChild(1).
        GameObject block = NewChild("block", tile.transform);
        block.AddComponent<MeshRenderer>();
        GameObject highlight = NewChild("highlight", tile.transform);
        // A tile starts with its highlight hidden, so PrintGrid shows it without brackets.
        highlight.SetActive(false);
        Growth growth = tile.AddComponent<Growth>();
        Set(growth, "block", block);
        growth.treeGrowthPrefab = Decoration("tree");
        growth.plaguePrefab = Decoration("plague");
        Selectable selectable = tile.AddComponent<Selectable>();
        Set(selectable, "block", block);
        Set(selectable, "highlight", highlight);
        // Called last, once the children exist, since Host.Prefab takes the children out of the
        // live objects too.
        Host.Prefab(tile);
        return tile;
    }

    // The Shrink clip ends in an animation event that calls DestroySelf.
    static GameObject Decoration(string name)
    {
        GameObject decoration = new GameObject(name);
        // The key is the same hash that a SetTrigger call for "Shrink" passes.
        decoration.AddComponent<Animator>().events[Animator.StringToHash("Shrink")] = "DestroySelf";
        decoration.AddComponent<TreeComponent>();
        Host.Prefab(decoration);
        return decoration;
    }

    static GameObject NewMainCamera()
    {
        GameObject mainCamera = new GameObject("Main Camera");
        // The tag lets Camera.main find this camera.
        mainCamera.tag = "MainCamera";
        mainCamera.transform.position = new Vector3(0, 10, 0);
        mainCamera.AddComponent<Camera>();
        return mainCamera;
    }

    static Rigidbody NewTarget(string name, Vector3 position)
    {
        GameObject target = new GameObject(name);
        target.tag = "Target";
        target.transform.position = position;
        target.AddComponent<BoxCollider>();
        // The value is boxed as written, so 5f stays a float; a plain 5 would box as an int.
        Set(target.AddComponent<RandomRotator>(), "tumble", 5f);
        return target.AddComponent<Rigidbody>();
    }

    static Button NewAbilityButton(string name, Transform parent, Action onPanel, TileType type, GameManager manager)
    {
        Button button = NewButton(name, parent);
        AbilityButton ability = button.gameObject.AddComponent<AbilityButton>();
        Image cooldown = NewChild("cooldown", button.transform).AddComponent<Image>();
        // Disabled at first, so PrintScreen reports no cooling until something enables it.
        cooldown.enabled = false;
        Set(ability, "cooldownImage", cooldown);
        // Listeners run in the order added: the AbilityButton, then the panel, then the manager's
        // tile type.
        button.onClick.AddListener(ability.OnClick);
        button.onClick.AddListener(onPanel);
        // The tile type is passed as its int value, e.g. TileType.Scorched as 4.
        button.onClick.AddListener(() => manager.SetTileType((int)type));
        return button;
    }

    static Button NewButton(string name, Transform parent)
    {
        Button button = NewChild(name, parent).AddComponent<Button>();
        // Every button is listed, hidden ones too; Press and PrintScreen check activeInHierarchy.
        buttons.Add(button);
        return button;
    }

    static TextMeshProUGUI NewText(string name, Transform parent)
    {
        return NewChild(name, parent).AddComponent<TextMeshProUGUI>();
    }

    static GameObject NewChild(string name, Transform parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent;
        return child;
    }

    // One letter a tile, the highlighted one in brackets; tile (x, y) is child x * ySize + y of the grid.
    static void PrintGrid(Transform grid, GameProperties properties)
    {
        // y counts down so the first printed row is the highest y.
        for (int y = properties.ySize - 1; y >= 0; y--)
        {
            string row = "";
            for (int x = 0; x < properties.xSize; x++)
            {
                // For example, in a 12 x 12 level tile (2, 5) is child 2 * 12 + 5 = 29.
                Transform tile = grid.GetChild(x * properties.ySize + y);
                // The five TileType names start with different letters, so one letter tells them
                // apart.
                string letter = tile.GetComponent<Growth>().currentType.ToString().Substring(0, 1);
                // The spaces keep every tile three characters wide, bracketed or not.
                row += tile.GetChild(1).gameObject.activeSelf ? "[" + letter + "]" : " " + letter + " ";
            }
            Console.WriteLine(row);
        }
    }

    static void Set(object target, string field, object value)
    {
        // A name that matches no field makes GetField return null and SetValue throw a
        // NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
