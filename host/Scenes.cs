// The three scenes that the scripts load, built as the engine's scene files would hold them: src's
// scripts on plain objects, blank placeholder textures, and prefabs that stay out of the scene until
// a script instantiates them. The camera shows x -10 to 10 and y -6 to 6.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    // Each menu button and the hidden object that pressing it activates.
    static readonly Dictionary<GameObject, GameObject> buttons = new Dictionary<GameObject, GameObject>();

    /// <summary>
    /// Builders run only when EngineHost.LoadScene names them, after the world is emptied, so each
    /// load rebuilds its scene from nothing.
    /// </summary>
    public static void Register()
    {
        Add("menu", Menu);
        Add("auth", () => Make("logIn", new Vector3(0, 0, 0)).AddComponent<logIn>());
        Add("1", Game);
    }

    /// <summary>
    /// Prints the scene name before building, so the console marks every load, including those
    /// queued by Application.LoadLevel and run at the end of a frame.
    /// </summary>
    static void Add(string name, System.Action build) => EngineHost.RegisterScene(name, () => {
        System.Console.WriteLine("scene " + name);
        build();
    });

    // Presses an active menu button: its hidden action object is activated.
    public static bool Press(string name)
    {
        // Find sees only live objects, so a button that is inactive or destroyed, such as
        // highscores before it is shown, gives false.
        var button = GameObject.Find(name);
        if (button == null || !buttons.TryGetValue(button, out var action)) return false;
        // Turning the action off first makes every press send OnEnable, even when an earlier press
        // left it active, since SetActive(true) sends it only on a change from inactive.
        action.SetActive(false);
        action.SetActive(true);
        return true;
    }

    static void Menu()
    {
        buttons.Clear();
        Make("camera", new Vector3(0, 0, -10)).AddComponent<menuguiscript>();
        for (int i = 0; i < 3; i++) {
            // Three clouds at x -8, 0 and 8 and y 4, 3 and 2; width 0 gives each a kinematic body
            // with no box, so physics neither pushes nor reports them.
            var cloud = Body(Make("titlecloud", new Vector3(-8 + 8 * i, 4 - i, 5), "clouds"), 0, 0, true);
            cloud.AddComponent<TitleCloudControlScript>();
        }
        var ground = Make("ground", new Vector3(0, -5.5f, 9), "ground");
        ground.layer = LayerMask.NameToLayer("ground");
        // A 20 by 1 box centred at y -5.5 covers y -6 to -5 across the whole view, on the ground
        // layer.
        ground.AddComponent<Collider2D>().size = new Vector2(20, 1);
        // Prefabs stay out of the world, so the bolt and the pizza it references exist only as
        // templates until a script instantiates them.
        var bolt = EngineHost.Prefab("speciallightning");
        bolt.AddComponent<speciallightning>().objPizza = EngineHost.Prefab("pizza", "pizza");
        var special = Make("specialcloud", new Vector3(4, 4, 5), "clouds").AddComponent<specialcloudai>();
        special.objElectrons = bolt;
        special.objRain = EngineHost.Prefab("raindrop", "raindrops");
        Make("title", new Vector3(0, 2, 0)).AddComponent<rotate3d>();
        Make("titlepizza", new Vector3(-5, 0, 0)).AddComponent<rotate23d>();
        var display = Make("lastScore", new Vector3(0, 0, 0)).AddComponent<lastScoreDisplay>();
        display.myArray = Digits();
        display.scoreTex = Labels();

        var play = Make("play", new Vector3(0, -2, 0));
        var login = Make("login", new Vector3(-4, -2, 0));
        var highscores = Make("highscores", new Vector3(4, -2, 0));
        // Hidden from the start, so Press and Find cannot reach it until something activates it.
        highscores.SetActive(false);
        buttons[play] = Hidden<gotoGame>();
        buttons[login] = Hidden<gotoAuth>();
        buttons[highscores] = Hidden<showHighScores>();
        var swap = Make("buttons", new Vector3(0, 0, 0)).AddComponent<enableBUT>();
        swap.objButtonlogin = login;
        swap.objButtonHighscores = highscores;
    }

    static void Game()
    {
        var pizza = Item("pizza");
        var items = new[] { pizza, Item("drink"), Item("raino"), Item("lasero"), Item("lightningo") };
        // Ground index i is (i + 1) x 5.8 long, so index 0 leaves a gap between segments.
        var grounds = Enumerable.Range(0, 4).Select(i => Scrolling(EngineHost.Prefab("ground" + i, "ground"), 5.8f * (i + 1), 2, true)).ToArray();
        // The layer is set on the prefab because Clone copies tag and layer, so every spawned
        // segment lands on the ground layer.
        foreach (var g in grounds) g.layer = LayerMask.NameToLayer("ground");
        // gravityScale stays 0, so this body never falls: physics moves it only by its velocity,
        // and without a box it touches nothing.
        var raindrop = Scrolling(EngineHost.Prefab("raindrop", "raindrops"), 0, 0, false);
        var debris = Body(EngineHost.Prefab("debris", "debris"), 0, 0, false);
        debris.AddComponent<selfDestroyTimer>();
        var pizzaPoints = Flash("pizzaPoints");
        var bolt = EngineHost.Prefab("electron");
        bolt.AddComponent<electronAI>().objPizza = pizza;

        var light = Make("lightObj", new Vector3(0, 0, -10)).AddComponent<Light>();
        light.intensity = .72f;
        light.gameObject.AddComponent<lightAI>();
        Make("rainSoundFX", new Vector3(0, 0, 0)).AddComponent<AudioSource>();

        // The 1 by 2.4 box centred at y -3.8 ends at -5.0, the top of the first ground (height 2
        // at y -6); gravity scale 8 pulls it down onto such boxes.
        var player = Body(Make("JILLIONAIRE_0", new Vector3(-4, -3.8f, 0), "Player"), 1, 2.4f, false, 8);
        player.AddComponent<AudioSource>();
        // The feet sit just inside the player's bottom, so the check reaches only a little below it.
        var feet = Make("groundCheck", new Vector3(-4, -4.7f, 0));
        // Parenting after placing keeps the world position, so the feet hold an offset of -0.9 in
        // y and move with the player.
        feet.transform.parent = player.transform;
        var keeper = Make("scoreKeeper", new Vector3(0, 0, 0)).AddComponent<scoreText>();
        keeper.Player = player;
        keeper.myArray = Digits();
        keeper.scoreTex = Labels();
        var runner = player.AddComponent<PlayerScript>();
        runner.objPizzaPoints = pizzaPoints;
        runner.objDrinkPoints = Flash("drinkPoints");
        runner.objScoreKeeper = keeper.gameObject;
        runner.lightningAIo = bolt;
        runner.groundCheck = feet.transform;
        runner.JILLIONAIRE = player.transform;
        // A mask with only the ground layer's bit set, which Physics2D's Raycast and OverlapCircle
        // test against each box's layer.
        runner.whatIsGround = 1 << LayerMask.NameToLayer("ground");
        runner.objDebris = debris;

        // The first stretch of ground, under the player until the spawner's segments arrive.
        Object.Instantiate(grounds[3], new Vector3(0, -6, 9), Quaternion.identity);
        var spawner = Make("spawner", new Vector3(10, -6, 9)).AddComponent<SpawnScript>();
        spawner.objGround = grounds;
        spawner.objItem = items;
        spawner.objTree = Scrolling(EngineHost.Prefab("tree", "tree"), 0, 0, true);
        spawner.objRock = Scrolling(EngineHost.Prefab("rock", "rock"), 0, 0, true);
        spawner.Player = player;
        spawner.spawnMin = 1;
        spawner.spawnMax = 2;

        for (int i = 0; i < 3; i++) {
            var cloud = Body(Make("cloud", new Vector3(-6 + 7 * i, 2.5f, 5), "clouds"), 3, 1, true);
            var rain = cloud.AddComponent<cloudAI>();
            rain.objRain = raindrop;
            rain.objPlaya = player;
            rain.objPizza = pizza;
            rain.objElectrons = bolt;
            cloud.AddComponent<TitleCloudControlScript>();
        }

        var rocket = Scrolling(Make("rocket", new Vector3(8, 3, 0), "rocket"), 0, 0, true);
        rocket.transform.eulerAngles = new Vector3(0, 0, 180);
        // With no 2D box, only this 1.5 cube answers Collider.Raycast; taps cast along z, so touch
        // 720 360, which ScreenPointToRay maps to (8, 3), lands at its centre.
        rocket.AddComponent<Collider>().size = new Vector3(1.5f, 1.5f, 1.5f);
        rocket.AddComponent<rocketAI>();

        var end = Make("endGame", new Vector3(0, 5, 0)).AddComponent<endGame>();
        end.objItem = items;
        end.objPizzaPoints = pizzaPoints;
        end.objElectrons = bolt;
        var laser = Make("collectLaser", new Vector3(0, 1, 0)).AddComponent<collectLaser>();
        laser.objPizzaPoints = pizzaPoints;
        laser.objElectrons = bolt;
        laser.objScoreKeeper = keeper.gameObject;
    }

    static GameObject Make(string name, Vector3 at, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.position = at;
        return obj;
    }

    // A body, and a box when a width is given.
    static GameObject Body(GameObject obj, float width, float height, bool kinematic, float gravityScale = 0)
    {
        var body = obj.AddComponent<Rigidbody2D>();
        body.isKinematic = kinematic;
        body.gravityScale = gravityScale;
        // Width 0 means no Collider2D, so the object is left out of collisions, push-out and
        // queries, and counts as size 0 in the visibility check.
        if (width > 0) obj.AddComponent<Collider2D>().size = new Vector2(width, height);
        return obj;
    }

    // Moves with the world and goes once off screen.
    static GameObject Scrolling(GameObject obj, float width, float height, bool kinematic)
    {
        Body(obj, width, height, kinematic).AddComponent<MoveScript>();
        obj.AddComponent<selfDestroyTimer>();
        return obj;
    }

    /// <summary>
    /// The tag equals the name, and each item gets a 1 by 1 box on a non-kinematic body that does
    /// not fall.
    /// </summary>
    static GameObject Item(string tag) => Scrolling(EngineHost.Prefab(tag, tag), 1, 1, false);

    static GameObject Flash(string name)
    {
        var flash = EngineHost.Prefab(name, "scoreflash");
        flash.AddComponent<selfDestroyTimer>();
        return flash;
    }

    static GameObject Hidden<T>() where T : MonoBehaviour, new()
    {
        var action = new GameObject(typeof(T).Name);
        action.SetActive(false);
        // Added while the object is inactive, so the script gets no Awake or OnEnable yet; its
        // first OnEnable comes from Press, which does not run Start, and Start follows before its
        // next Update.
        action.AddComponent<T>();
        return action;
    }

    static Texture2D[] Digits() => Enumerable.Range(0, 10).Select(i => Texture(i.ToString())).ToArray();
    static Texture2D[] Labels() => new[] { Texture("score"), Texture("best") };
    /// <summary>
    /// A blank 1 by 1 texture; GUI.DrawTexture records only its name, which is what the host's show
    /// command prints.
    /// </summary>
    static Texture2D Texture(string name) => new Texture2D(1, 1) { name = name };
}
