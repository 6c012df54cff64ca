// Starts the host's scenes afresh for a test, as the program joins them: no saved prefs, no
// reports, a fixed seed. The engine stand-in is one static world, so tests run one at a time.
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static void Start(string scene, string account = null, int seed = 1)
    {
        PlayerPrefs.DeleteAll();
        PlayGamesPlatform.Instance.Lines.Clear();
        var args = new List<string> { "--seed", seed.ToString(), scene };
        if (account != null) args.AddRange(new[] { "--account", account });
        Program.Start(args.ToArray());
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) EngineHost.Frame();
    }

    // Runs frames until the condition holds or the seconds run out; tells whether it held.
    public static bool Until(System.Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds * 60 && !done(); i++) EngineHost.Frame();
        return done();
    }

    public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    public static PlayerScript Runner => Find<PlayerScript>("JILLIONAIRE_0");
    public static Rigidbody2D Body => Find<Rigidbody2D>("JILLIONAIRE_0");
    public static int Bonus => Find<scoreText>("scoreKeeper").bonus;
    public static int Count(string name) => EngineHost.Live().Count(o => o.name == name);
    public static string Textures => Program.Textures();

    // Puts a copy of the spawner's item (0 pizza, 1 drink, 2 raino, 3 lasero, 4 lightningo) at the
    // player plus an offset.
    public static GameObject Item(int index, float dx = 0, float dy = 0)
    {
        var at = Runner.transform.position + new Vector3(dx, dy, 0);
        return Object.Instantiate(Find<SpawnScript>("spawner").objItem[index], at, Quaternion.identity);
    }

    // Only the longest ground, so a run without taps outlasts the test.
    public static void NoGaps()
    {
        var spawner = Find<SpawnScript>("spawner");
        spawner.objGround = Enumerable.Repeat(spawner.objGround[3], 4).ToArray();
    }

    // A finger goes down on the screen (centre by default) and is held.
    public static void Tap(float x = 400, float y = 240)
    {
        EngineHost.TouchDown(x, y);
        EngineHost.Frame();
    }

    public static void Release()
    {
        EngineHost.TouchUp();
        EngineHost.Frame();
    }
}
