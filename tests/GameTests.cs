/*
 * Runs scene "1" through the Play helpers and the engine host and checks what the player sees and
 * what gets saved or reported: jumps, scrolling ground and items, each pickup's effect, the
 * rocket, the HUD, landing debris, falling into a gap and the light. Each test begins with
 * Play.Start, which clears saved prefs and reported lines, so no test leans on another. Time moves
 * only when a test calls Frame, Frames or Run, so every check reads the state after an exact
 * number of frames or seconds.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// A run in scene "1".
public class GameTests
{
    [Fact]
    public void TapJumpsWithSoundAndCountsTheJump()
    {
        // The "tester" account lets reports reach PlayGamesPlatform.Instance.Lines; seeding
        // totalJumps at 99 makes this the 100th jump, which is the number the achievement line
        // carries.
        Play.Start("1", "tester");
        PlayerPrefs.SetInt("totalJumps", 99);
        // Gives the runner some frames to settle before the tap.
        Play.Frames(10);
        Play.Tap();
        Play.Frames(2);
        // The run speed stays at 6 through the jump, while the upward speed lands between 25 and
        // 30.
        Assert.Equal(6, Play.Body.velocity.x);
        Assert.InRange(Play.Body.velocity.y, 25, 30);
        Assert.True(Play.Find<AudioSource>("JILLIONAIRE_0").isPlaying);
        Assert.Equal(100, PlayerPrefs.GetInt("totalJumps"));
        Assert.Contains("achievement YOUR_ACHIEVEMENT_ID_5 100", PlayGamesPlatform.Instance.Lines);
    }

    [Fact]
    public void GroundAndItemsSpawnScrollAndGoOffScreen()
    {
        Play.Start("1");
        // With only the longest ground the runner cannot fall, so the 2.5 seconds play out.
        Play.NoGaps();
        var first = GameObject.Find("ground3(Clone)");
        EngineHost.Run(2.5f);
        // Passes once the first ground piece has gone off screen and been removed.
        Assert.False(first);
        Assert.True(EngineHost.Live().Count(o => o.tag == "ground") >= 2);
        // Picks any moving object that is neither ground nor the rocket, so an item.
        var item = EngineHost.Live().First(o => o.GetComponent<MoveScript>() && o.tag != "ground" && o.name != "rocket");
        float x = item.transform.position.x;
        Play.Frames(6);
        Assert.True(item.transform.position.x < x);
    }

    [Fact]
    public void PizzaAddsBonusAndSpeedWithAFlash()
    {
        Play.Start("1");
        Play.Frames(5);
        Play.Item(0);
        Play.Frames(2);
        Assert.Equal(1, Play.Bonus);
        // One pizza raises the run speed from 6 to 6.04.
        Assert.Equal(6.04f, Play.Runner.speedX, 4);
        Assert.Equal(1, PlayerPrefs.GetInt("pizzaTotal"));
        Assert.Equal(1, Play.Count("pizzaPoints(Clone)"));
        // The flash lasts 30 physics steps.
        EngineHost.Run(0.55f);
        Assert.Equal(1, Play.Count("pizzaPoints(Clone)"));
        EngineHost.Run(0.1f);
        Assert.Equal(0, Play.Count("pizzaPoints(Clone)"));
    }

    [Fact]
    public void DrinkTakesSpeedWithAFlash()
    {
        Play.Start("1");
        Play.Frames(5);
        Play.Item(1);
        Play.Frames(2);
        // A drink lowers the run speed from 6 to 4.4, a drop of 1.6.
        Assert.Equal(4.4f, Play.Runner.speedX, 4);
        Assert.Equal(1, PlayerPrefs.GetInt("drinkTotal"));
        Assert.Equal(1, Play.Count("drinkPoints(Clone)"));
    }

    [Fact]
    public void RainPowerUpAndCloudTouchBurstRainAndPizza()
    {
        Play.Start("1");
        Play.Frames(5);
        Play.Item(2);
        Play.Frames(10);
        // The rain pickup adds 5 to the bonus.
        Assert.Equal(5, Play.Bonus);
        Assert.True(Play.Count("raindrop(Clone)") >= 3);
        Assert.True(Play.Count("pizza(Clone)") >= 3);

        // A jump into a cloud bursts it too.
        Play.Start("1");
        var cloud = GameObject.Find("cloud");
        // Puts the cloud 1 unit ahead of the runner and 4 above, in the path of the jump.
        cloud.transform.position = Play.Runner.transform.position + new Vector3(1, 4, 0);
        Play.Tap();
        Play.Frames(15);
        Assert.True(Play.Count("raindrop(Clone)") > 0);
    }

    [Fact]
    public void LaserZapsPizzaForAboutSixSeconds()
    {
        Play.Start("1");
        Play.Frames(5);
        Play.Item(3);
        // The pizza sits 5 units straight above the runner.
        Play.Item(0, 0, 5);
        Play.Frames(3);
        Assert.Equal(6, Play.Runner.Counter);
        // A drawn entry starting with "line " is the laser beam.
        Assert.Contains(EngineHost.Drawn, d => d.StartsWith("line "));

        // Six seconds on, the laser is over: a pizza in the same place leaves Counter unchanged
        // for 40 frames.
        EngineHost.Run(6);
        int counter = Play.Runner.Counter;
        Play.Item(0, 0, 5);
        Play.Frames(40);
        Assert.Equal(counter, Play.Runner.Counter);
    }

    [Fact]
    public void LightningStormRainsStrikesAndEnds()
    {
        Play.Start("1");
        // Without gaps the runner lives through the whole storm.
        Play.NoGaps();
        Play.Frames(5);
        Play.Item(4);
        Play.Frames(2);
        Assert.Equal(50, Play.Bonus);
        var sound = Play.Find<AudioSource>("rainSoundFX");
        var light = Play.Find<Light>("lightObj");
        Assert.True(sound.isPlaying);

        bool rained = false, flashed = false;
        // 600 frames at 60 frames a second is 10 seconds of storm.
        for (int i = 0; i < 60 * 10; i++) {
            EngineHost.Frame();
            rained |= Play.Count("raindrop(Clone)") > 0;
            // Any intensity other than .72 and .42 counts as a flash.
            flashed |= light.intensity != .72f && light.intensity != .42f;
        }
        Assert.True(rained && flashed);
        Assert.True(sound.isPlaying);
        // Two more seconds end the storm: the sound stops and the light is back at .72.
        EngineHost.Run(2);
        Assert.False(sound.isPlaying);
        Assert.Equal(.72f, light.intensity);

        // A bolt high above the clouds still finds the ground, more than 8 units below.
        Object.Instantiate(Play.Runner.lightningAIo, new Vector3(0, 12, 0), Quaternion.identity);
        Assert.True(Play.Until(() => light.intensity != .72f, 1));
    }

    [Fact]
    public void RocketTurnsToThePlayerAndATapDestroysIt()
    {
        Play.Start("1");
        var rocket = GameObject.Find("rocket").transform;
        Play.Frames(10);
        // After 10 frames the rocket has turned away from 180 degrees.
        Assert.NotEqual(180, rocket.eulerAngles.z);
        var at = rocket.position;
        // Turns the world position into screen pixels: x / HalfWidth runs from -1 to 1, and adding
        // 1 then scaling by width / 2 gives 0 to width, so a rocket at x = 0 is tapped at width /
        // 2.
        Play.Tap((at.x / Camera.HalfWidth + 1) * Screen.width / 2, (at.y / Camera.HalfHeight + 1) * Screen.height / 2);
        Play.Frames(1);
        Assert.Null(GameObject.Find("rocket"));
    }

    [Fact]
    public void HudShowsScoreAndBestAndSavesThem()
    {
        Play.Start("1");
        EngineHost.Run(1);
        // With Counter at 4, one pizza brings the bonus to 5.
        Play.Runner.Counter = 4;
        Play.Item(0);
        Play.Frames(4);
        int last = PlayerPrefs.GetInt("lastscore");
        // One second is 50 steps of 10 distance, so 500 / 100, plus 3 for each of the 5 bonus.
        Assert.Equal(5 + 5 * 3, last);
        Assert.Equal(last, PlayerPrefs.GetInt("highscore"));
        // Textures names one texture per digit, so a score of 20 reads "2 0".
        string digits = string.Join(" ", last.ToString().ToCharArray());
        Assert.Equal("score " + digits + " best " + digits, Play.Textures);
    }

    [Fact]
    public void LandingFromAJumpThrowsDebris()
    {
        Play.Start("1");
        Play.Frames(5);
        Play.Tap();
        int most = 0;
        for (int i = 0; i < 60; i++) {
            EngineHost.Frame();
            most = System.Math.Max(most, Play.Count("debris(Clone)"));
        }
        // Within one second of frames the debris count peaks somewhere between 10 and 24.
        Assert.InRange(most, 10, 24);
    }

    [Fact]
    public void FallingIntoAGapEndsTheRunAndReportsTheScore()
    {
        Play.Start("1", "tester");
        // Without NoGaps the runner reaches a gap on its own; pauseTime turns true within 30
        // seconds.
        Assert.True(Play.Until(() => Play.Runner.pauseTime, 30));
        int bonus = Play.Bonus;
        EngineHost.Run(1);
        // After the fall every ground piece has stopped, yet the bonus keeps growing.
        Assert.All(EngineHost.Live().Where(o => o.tag == "ground"), g => Assert.Equal(0, g.GetComponent<Rigidbody2D>().velocity.x));
        Assert.True(Play.Bonus > bonus);

        Assert.True(Play.Until(() => EngineHost.Scene == "menu", 10));
        int last = PlayerPrefs.GetInt("lastscore");
        // Exactly two lines reach the service: the reported final score, then the leaderboard
        // shown with it.
        Assert.Equal(new[] { "leaderboard LEADERBOARD_ID " + last, "showing leaderboard LEADERBOARD_ID: " + last }, PlayGamesPlatform.Instance.Lines);
        EngineHost.Frame();
        // One frame into the menu, the saved last score leads the textures.
        Assert.StartsWith("score " + string.Join(" ", last.ToString().ToCharArray()), Play.Textures);
    }

    [Fact]
    public void LightTurnsWhiteEverySixteenFrames()
    {
        Play.Start("1");
        var light = Play.Find<Light>("lightObj");
        // Blue is set by hand so the change back to white is visible after 16 frames.
        light.color = Color.blue;
        Play.Frames(16);
        Assert.Equal(Color.white, light.color);
    }
}
