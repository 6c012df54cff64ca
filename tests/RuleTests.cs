/*
 * Checks the rules that scene "1" rests on: when a tap may jump (from the ground, within a short
 * grace time in the air, plus one jump in the air), what a release does to each speed, when
 * lastscore and highscore are saved, the order in which point milestones are reported, when the
 * rain sound starts, and that a signed-out run reports nothing. A saved totalJumps that rises by
 * one is how each test counts a jump.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The rules that the game rests on: jumps, the score keeper, the storm and the sign-in gate.
public class RuleTests
{
    [Fact]
    public void FirstJumpNeedsGroundOrTheGraceTime()
    {
        Play.Start("1");
        Play.Frames(5);
        // Three units off the ground, a tap at once still jumps, inside the grace time.
        Play.Runner.transform.position += new Vector3(0, 3, 0);
        Play.Tap();
        Play.Frames(2);
        Assert.Equal(1, PlayerPrefs.GetInt("totalJumps"));

        // Once the grace time has run out in the air, a tap does nothing.
        Play.Start("1");
        Play.Frames(5);
        Play.Runner.transform.position += new Vector3(0, 3, 0);
        // After 0.15 s in the air the grace time is over.
        EngineHost.Run(0.15f);
        Play.Tap();
        Play.Frames(2);
        Assert.Equal(0, PlayerPrefs.GetInt("totalJumps"));
    }

    [Fact]
    public void OneMoreJumpInTheAirThenNoneUntilGrounded()
    {
        Play.Start("1");
        Play.NoGaps();
        Play.Frames(5);
        Play.Tap();
        Play.Release();
        // Still airborne 0.2 s after the first jump, the second tap jumps.
        EngineHost.Run(0.2f);
        Play.Tap();
        Play.Frames(2);
        Assert.Equal(2, PlayerPrefs.GetInt("totalJumps"));
        Assert.InRange(Play.Body.velocity.y, 25, 30);

        // A third tap in the air does nothing.
        Play.Release();
        Play.Tap();
        Play.Frames(2);
        Assert.Equal(2, PlayerPrefs.GetInt("totalJumps"));
        // That tap is spent: landing does not jump by itself, a new tap does.
        EngineHost.Run(1.5f);
        Assert.Equal(2, PlayerPrefs.GetInt("totalJumps"));
        Play.Release();
        Play.Tap();
        Play.Frames(2);
        Assert.Equal(3, PlayerPrefs.GetInt("totalJumps"));
    }

    [Fact]
    public void ReleaseHalvesBothSpeedsWhileRisingButOnlyTheRunWhileFalling()
    {
        Play.Start("1");
        Play.Frames(5);
        Play.Tap();
        Play.Frames(2);
        var rising = Play.Body.velocity;
        Play.Release();
        // A release halves the run speed from 6 to 3 and halves the rising speed too; the lower
        // bound allows the rising speed to drop by up to 1.6 before the halving.
        Assert.Equal(3, Play.Body.velocity.x);
        Assert.InRange(Play.Body.velocity.y, (rising.y - 1.6f) / 2, rising.y / 2);

        Play.Start("1");
        Play.Frames(5);
        Play.Runner.transform.position += new Vector3(0, 3, 0);
        EngineHost.Run(0.15f);
        Play.Tap();
        // Forced into a fall at -10, the release halves only the run speed.
        Play.Body.velocity = new Vector2(6, -10);
        Play.Release();
        Assert.Equal(3, Play.Body.velocity.x);
        Assert.True(Play.Body.velocity.y <= -10);
    }

    [Fact]
    public void BestScoreIsSavedOnlyWhenBeatenAndTheLastScoreAlways()
    {
        Play.Start("1");
        PlayerPrefs.SetInt("highscore", 50);
        Play.Frames(10);
        // Ten frames give a lastscore of 1, short of the saved 50, so highscore stays.
        Assert.Equal(1, PlayerPrefs.GetInt("lastscore"));
        Assert.Equal(50, PlayerPrefs.GetInt("highscore"));

        Play.Find<scoreText>("scoreKeeper").bonus = 20;
        Play.Frames(2);
        // A bonus of 20 is worth 3 each: 1 + 20 * 3 = 61, now the best.
        Assert.Equal(61, PlayerPrefs.GetInt("lastscore"));
        Assert.Equal(61, PlayerPrefs.GetInt("highscore"));
    }

    [Fact]
    public void PointMilestonesFireOnceEachAndInOrder()
    {
        Play.Start("1", "tester");
        var keeper = Play.Find<scoreText>("scoreKeeper");
        // A bonus of 1200 is worth 3600 points, past 1000, 2000 and 3000; 3400 is worth 10200,
        // past 5000 and 10000.
        keeper.bonus = 1200;
        Play.Frames(10);
        keeper.bonus = 3400;
        Play.Frames(3);
        // The milestone is read as the fourth field after splitting on spaces and underscores.
        Assert.Equal(new[] { 1000, 2000, 3000, 5000, 10000 }, PlayGamesPlatform.Instance.Lines.ConvertAll(l => int.Parse(l.Split(' ', '_')[3])));
    }

    [Fact]
    public void RainSoundStartsOnlyAtThePickup()
    {
        Play.Start("1");
        Play.Frames(5);
        Play.Item(4);
        Play.Frames(3);
        var sound = Play.Find<AudioSource>("rainSoundFX");
        Assert.True(sound.isPlaying);
        // Stopped by hand, the sound stays off, so it is started at the pickup and not on every
        // frame.
        sound.Stop();
        Play.Frames(30);
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void NothingIsReportedWhileSignedOut()
    {
        Play.Start("1");
        PlayerPrefs.SetInt("totalJumps", 99);
        PlayerPrefs.SetInt("pizzaTotal", 999);
        Play.Find<scoreText>("scoreKeeper").bonus = 400;
        Play.Item(0);
        Play.Tap();
        Play.Release();
        Assert.True(Play.Until(() => EngineHost.Scene == "menu", 30));
        // The counts still rise locally, yet signed out, not one line reaches the service.
        Assert.Equal(100, PlayerPrefs.GetInt("totalJumps"));
        Assert.Equal(1000, PlayerPrefs.GetInt("pizzaTotal"));
        Assert.Empty(PlayGamesPlatform.Instance.Lines);
    }
}
