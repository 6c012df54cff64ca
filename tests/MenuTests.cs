/*
 * Drives the "menu" and "auth" scenes through Play and the engine host: the score read-out, which
 * buttons a signed-in or signed-out account sees, the scene each button loads, the sign-in
 * splash's texts and timing, and the menu's drifting, spinning and lightning pieces. A null
 * account stands for a player who is signed out.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The menu, its buttons and the sign-in splash.
public class MenuTests
{
    [Fact]
    public void MenuShowsLastAndBestScoresOnlyOnceALastScoreIsSaved()
    {
        Play.Start("menu");
        EngineHost.Frame();
        // With no lastscore saved, the menu draws no score textures at all.
        Assert.Equal("", Play.Textures);

        PlayerPrefs.SetInt("lastscore", 135);
        PlayerPrefs.SetInt("highscore", 240);
        EngineHost.Frame();
        // Saved scores are picked up on the next frame, drawn digit by digit.
        Assert.Equal("score 1 3 5 best 2 4 0", Play.Textures);
    }

    [Theory]
    [InlineData(null, true)]
    [InlineData("tester", false)]
    public void SignedInMenuSwapsLoginForHighscores(string account, bool loginShown)
    {
        Play.Start("menu", account);
        EngineHost.Frame();
        Assert.Equal(loginShown, GameObject.Find("login") != null);
        Assert.Equal(!loginShown, GameObject.Find("highscores") != null);
    }

    [Theory]
    [InlineData("play", null, "1")]
    [InlineData("login", "tester", "1")]
    [InlineData("login", null, "auth")]
    [InlineData("highscores", "tester", "menu")]
    [InlineData("highscores", null, "auth")]
    public void MenuButtonsLoadTheirScenes(string button, string account, string scene)
    {
        Play.Start("menu", account);
        EngineHost.Frame();
        // Signed out, the highscores button is hidden; shown anyway, it sends the player to sign in.
        EngineHost.objects.First(o => o.name == button).SetActive(true);
        Assert.True(Scenes.Press(button));
        EngineHost.Frame();
        Assert.Equal(scene, EngineHost.Scene);
        // Only a signed-in highscores press shows the highscores board, with nothing after the
        // colon.
        Assert.Equal(button == "highscores" && account != null, PlayGamesPlatform.Instance.Lines.Contains("showing leaderboard LEADERBOARD_ID_HIGHSCORES: "));
    }

    [Theory]
    [InlineData("tester", "Google account successfully linked :)", 3)]
    [InlineData(null, "Failed to link to a google account :( \n continuing to game anyway", 7)]
    public void SignInSplashShowsTheOutcomeThenStartsTheGame(string account, string text, float delay)
    {
        Play.Start("auth", account);
        EngineHost.Frame();
        // The first frame draws only the loading text, which gives way to the outcome between 1.5
        // and about 3 seconds in.
        Assert.Equal("text LOADING..", Assert.Single(EngineHost.Drawn));
        Assert.True(Play.Until(() => !EngineHost.Drawn.Contains("text LOADING.."), 3));
        Assert.InRange(EngineHost.time, 1.5f, 3.05f);
        Assert.Equal("text " + text, Assert.Single(EngineHost.Drawn));

        // Checks 0.1 s either side of the delay: 3 seconds signed in, 7 signed out, before scene
        // "1" loads.
        EngineHost.Run(delay - 0.1f);
        Assert.Equal("auth", EngineHost.Scene);
        EngineHost.Run(0.2f);
        Assert.Equal("1", EngineHost.Scene);
    }

    [Fact]
    public void MenuCloudsDriftAndWrapPiecesSpinAndBoltsLeavePizza()
    {
        Play.Start("menu");
        var cloud = GameObject.Find("titlecloud").transform;
        // Just inside -16, so a second's drift takes the cloud past the wrap and onto the right,
        // between 10 and 16.
        cloud.position = new Vector3(-15.99f, 4, 5);
        EngineHost.Run(1);
        Assert.InRange(cloud.position.x, 10, 16);
        // The title turns 20 degrees about y in one second.
        Assert.Equal(20, Play.Find<Transform>("title").eulerAngles.y, 1);
        Assert.NotEqual(0, Play.Find<Transform>("titlepizza").eulerAngles.x);

        bool boltDrawn = false;
        // The |= keeps the flag once set, since the bolt is drawn only in some frames while the
        // pizza turns up later.
        Assert.True(Play.Until(() => (boltDrawn |= EngineHost.Drawn.Any(d => d.StartsWith("line "))) && GameObject.Find("pizza(Clone)") != null, 20));
        // The strike ends on the ground strip's centre and leaves a pizza a unit above it.
        Assert.Equal(-4.5f, GameObject.Find("pizza(Clone)").transform.position.y, 3);

        // A bolt high above the strip still finds it, more than 8 units below.
        Play.Start("menu");
        var special = GameObject.Find("specialcloud");
        // The special cloud is switched off so only the hand-placed bolt can leave a pizza.
        special.SetActive(false);
        Object.Instantiate(special.GetComponent<specialcloudai>().objElectrons, new Vector3(0, 12, 0), Quaternion.identity);
        Assert.True(Play.Until(() => GameObject.Find("pizza(Clone)") != null, 1));
    }
}
