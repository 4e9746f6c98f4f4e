/*
 * Each test drives the game through the engine's frame loop. It loads the scene with Game.Load,
 * runs a first frame, then passes keys to SceneManager.Frame and reads hex colours, player
 * position, score and timer text back through GameObject.Find. SceneManager holds its objects and
 * pending scene in static fields, so every test shares that state. The timer checks wait with
 * Thread.Sleep between frames.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Each test loads the start's scene and plays its frames; the scene is shared, so the tests stay in this one class.
public class GameTests
{
    private static readonly string[] hexNames = { "Left Hex", "Midle Hex", "Right Hex" };

    private static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    private static Color ColorOf(string hex) => Find<SpriteRenderer>(hex).color;

    private static float PlayerX => GameObject.Find("Player").transform.position.x;

    private static string Score => Find<ScoreConter>("Score Conter").UIDisplay.text;

    private static void StartRound()
    {
        Game.Load();
        // LoadScene only records the name, so this frame clears the old objects, runs Build, then
        // calls Start and Update once on every new behaviour; before it the scene is empty.
        SceneManager.Frame();
    }

    [Fact]
    public void ARoundStartsWithOneSideHexWaiting()
    {
        StartRound();
        // Exactly one side hex is yellow and the other red.
        Assert.Single(new[] { "Left Hex", "Right Hex" }, hex => ColorOf(hex) == Game.Yellow);
        Assert.Single(new[] { "Left Hex", "Right Hex" }, hex => ColorOf(hex) == Game.Red);
        Assert.Equal(Game.Red, ColorOf("Midle Hex"));
        Assert.Equal("0", Score);
        Assert.StartsWith("29.", Find<TimerScript>("Timer").UIDisplay.text);
        // The sleep is a little over one second, so the whole seconds shown drop from 29 to 28.
        Thread.Sleep(1100);
        SceneManager.Frame();
        Assert.StartsWith("28.", Find<TimerScript>("Timer").UIDisplay.text);
    }

    [Fact]
    public void AAndDMoveOneHexUpToTheEdgesAndShowATriangleForAMoment()
    {
        StartRound();
        // The player starts at x 0, so one A lands on -2 and a second A leaves it there at the
        // edge.
        SceneManager.Frame(KeyCode.A);
        Assert.Equal(-2f, PlayerX);
        Assert.True(Game.Shows("RT"));
        SceneManager.Frame(KeyCode.A);
        Assert.Equal(-2f, PlayerX);
        SceneManager.Frame(KeyCode.D);
        SceneManager.Frame(KeyCode.D);
        Assert.Equal(2f, PlayerX);
        Assert.True(Game.Shows("LT"));
        SceneManager.Frame(KeyCode.D);
        Assert.Equal(2f, PlayerX);
        // After 130 ms with no key, both triangles are hidden again.
        Thread.Sleep(130);
        SceneManager.Frame();
        Assert.False(Game.Shows("LT"));
        Assert.False(Game.Shows("RT"));
    }

    [Fact]
    public void SteppingOntoTheWaitingHexScoresAndAnotherWaits()
    {
        StartRound();
        bool leftWaits = ColorOf("Left Hex") == Game.Yellow;
        string greenHex = leftWaits ? "Left Hex" : "Right Hex";
        KeyCode toWaiting = leftWaits ? KeyCode.A : KeyCode.D, back = leftWaits ? KeyCode.D : KeyCode.A;
        // If the left hex waits, D goes to 2 and A returns to 0; the score stays 0, so passing the
        // middle scores nothing.
        SceneManager.Frame(back);
        SceneManager.Frame(toWaiting);
        SceneManager.Frame();
        Assert.Equal("0", Score);
        SceneManager.Frame(toWaiting);
        SceneManager.Frame();
        Assert.Equal(Game.Green, ColorOf(greenHex));
        Assert.Equal("1", Score);
        Assert.Single(hexNames, hex => ColorOf(hex) == Game.Yellow);
        // The hex left behind turns red: leave the green hex for one that is not waiting.
        if (ColorOf("Midle Hex") == Game.Yellow)
        {
            SceneManager.Frame(back);
            greenHex = "Midle Hex";
            // From the middle, step toward whichever side is not yellow, so the player lands on a
            // hex that is not waiting.
            back = ColorOf("Left Hex") == Game.Yellow ? KeyCode.D : KeyCode.A;
        }
        SceneManager.Frame(back);
        Assert.Equal(Game.Red, ColorOf(greenHex));
    }

    [Fact]
    public void AfterThirtySecondsMovingStopsAndRStartsANewRound()
    {
        StartRound();
        KeyCode toWaiting = ColorOf("Left Hex") == Game.Yellow ? KeyCode.A : KeyCode.D;
        SceneManager.Frame(toWaiting);
        float x = PlayerX;
        // The A or D frame before this sleep scored 1, and 30 seconds later the round has ended.
        Thread.Sleep(30000);
        SceneManager.Frame();
        TimerScript timer = Find<TimerScript>("Timer");
        Assert.Equal("Press R to retry", timer.UIEndMessage.text);
        Assert.Equal("", timer.UIDisplay.text);
        SceneManager.Frame(KeyCode.A);
        SceneManager.Frame(KeyCode.D);
        Assert.Equal(x, PlayerX);
        Assert.Equal("1", Score);
        SceneManager.Frame(KeyCode.R);
        // R only asks for a reload, which this frame carries out, putting score, position and
        // timer back to their start.
        SceneManager.Frame();
        Assert.Equal("0", Score);
        Assert.Equal(0f, PlayerX);
        Assert.StartsWith("29.", Find<TimerScript>("Timer").UIDisplay.text);
    }

    [Fact]
    public void HexActivatorChoosesAgainWhenItsPickIsNotIdle()
    {
        StartRound();
        HexActivator hexActivator = Find<HexActivator>("Hex Activator");
        for (int i = 0; i < 10; i++)
        {
            // With left active and middle waiting, the right hex is the only one left to start
            // waiting, on every pass.
            hexActivator.LeftHex.activate();
            hexActivator.MidleHex.startWaiting();
            hexActivator.RightHex.diactivate();
            hexActivator.choseNewHex();
            Assert.True(hexActivator.RightHex.isWaiting());
        }
    }
}
