// The start: does the engine's part of loading scenes and feeding input. Reads one command a line
// from standard input until "quit" or the end of input, then saves PlayerPrefs as the engine does.
using System.Globalization;
using System.Linq;
using GooglePlayGames;
using UnityEngine;

public static class Program
{
    const string Usage = "commands: wait S | touch [X Y] | release | press NAME | show | quit";

    public static void Main(string[] args)
    {
        Start(args);
        string line;
        while ((line = System.Console.ReadLine()) != null && line.Trim() != "quit") Command(line);
        PlayerPrefs.Save();
    }

    // Options: --account NAME (an account signed in on the device), --seed N, and a first scene.
    public static void Start(params string[] args)
    {
        string first = "menu";
        PlayGamesPlatform.Account = null;
        Random.InitState(System.Environment.TickCount);
        for (int i = 0; i < args.Length; i++) {
            if (args[i] == "--account") PlayGamesPlatform.Account = args[++i];
            else if (args[i] == "--seed") Random.InitState(int.Parse(args[++i]));
            else first = args[i];
        }
        // An account on the device was linked on an earlier run, so the platform is already active.
        if (PlayGamesPlatform.Account != null) PlayGamesPlatform.Activate();
        EngineHost.Reset();
        Scenes.Register();
        EngineHost.LoadScene(first);
    }

    static void Command(string line)
    {
        var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try {
            switch (words[0]) {
                case "wait": EngineHost.Run(Number(words[1])); break;
                case "touch":
                    if (words.Length > 2) EngineHost.TouchDown(Number(words[1]), Number(words[2]));
                    else EngineHost.TouchDown(Screen.width / 2, Screen.height / 2);
                    break;
                case "release": EngineHost.TouchUp(); break;
                case "press": if (!Scenes.Press(words[1])) System.Console.WriteLine("no active button " + words[1]); break;
                case "show": Show(); break;
                default: System.Console.WriteLine(Usage); break;
            }
        } catch (System.Exception e) when (e is System.FormatException || e is System.IndexOutOfRangeException) {
            System.Console.WriteLine(Usage);
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // The texture names that the last frame drew, in order.
    public static string Textures() => string.Join(" ", EngineHost.Drawn.Where(d => d.StartsWith("texture ")).Select(d => d.Substring(8)));

    // Textures on one line, then each text and line.
    static void Show()
    {
        System.Console.WriteLine("textures: " + Textures());
        foreach (var drawn in EngineHost.Drawn.Where(d => !d.StartsWith("texture "))) System.Console.WriteLine(drawn);
    }
}
