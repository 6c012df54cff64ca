using System.Linq;
using UnityEngine;
using Xunit;
public class Scratch
{
    [Fact]
    public void Trace()
    {
        Play.Start("1");
        Play.Frames(5);
        Play.Tap();
        for (int i = 0; i < 60; i++) {
            EngineHost.Frame();
            var p = Play.Runner.transform.position;
            System.Console.WriteLine($"{i} {p} v={Play.Body.velocity} debris={Play.Count("debris(Clone)")} drops={Play.Count("raindrop(Clone)")}");
        }
        Play.Start("1");
        EngineHost.Run(1);
        System.Console.WriteLine($"{Play.Runner.transform.position} {PlayerPrefs.GetInt("lastscore")} {Play.Bonus}");
        Play.Item(2);
        for (int i = 0; i < 10; i++) {
            EngineHost.Frame();
            System.Console.WriteLine($"{i} {Play.Bonus} drops={Play.Count("raindrop(Clone)")} pizza={Play.Count("pizza(Clone)")} {string.Join(",", EngineHost.Live().Select(o=>o.name))}");
        }
    }
}
