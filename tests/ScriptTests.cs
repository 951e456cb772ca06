/*
 * Drives the game scripts through the engine classes of the program and checks what they leave
 * behind. Each test builds its objects by hand, steps time with Engine.Frame and Engine.Run, and
 * clicks with SendMessage. It then checks positions, scales, sprites, label text, PlayerPrefs and
 * the captured console output. The constructor resets the engine's static state and redirects
 * Console, and Dispose undoes both. Watch traces a value across frames and records only its
 * changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests : IDisposable
{
    /// <summary>
    /// Collects everything written to the console, including Debug.Log, print, OpenURL and
    /// LoadLevel, so asserts can search it as one string.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// Taken before SetOut so Dispose can restore the real console.
    /// </summary>
    readonly TextWriter console = Console.Out;

    public ScriptTests()
    {
        // Engine.time is not reset, so timing helpers measure from the current time rather than
        // from zero.
        Engine.Reset();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        // Clearing it stops a builder set by one test from firing on a later LoadScene.
        SceneManager.sceneBuilder = null;
    }

    /// <summary>
    /// The script is not yet started, so its Start runs on the next Frame, before that frame's
    /// Update.
    /// </summary>
    static GameObject Make<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject made = new GameObject(name);
        made.AddComponent<T>();
        return made;
    }

    static void Click(GameObject clicked)
    {
        // Mirrors the host's click command: the frame after the message lets Update and any due
        // coroutines react to the click.
        clicked.SendMessage("OnMouseDown");
        Engine.Frame();
    }

    // What read gives, frame by frame for that long, each change once.
    static List<Vector3> Watch(Func<Vector3> read, double seconds)
    {
        // The first entry is the starting value; each later one is added only when it differs
        // exactly from the last recorded value. For example, a value going A, A, B, A gives [A, B,
        // A].
        List<Vector3> seen = new List<Vector3> { read() };
        // At 0.02 a frame, one second is about 50 frames; floating rounding in Engine.time can add
        // one more.
        for (double end = Engine.time + seconds; Engine.time < end;)
        {
            Engine.Frame();
            if (!read().Equals(seen[seen.Count - 1])) seen.Add(read());
        }
        return seen;
    }

    static rollDice MakeDice()
    {
        GameObject made = new GameObject("dice");
        rollDice dice = made.AddComponent<rollDice>();
        dice.dice = made.AddComponent<SpriteRenderer>();
        dice.diceRoot = made.transform;
        dice.diceSides = new Sprite[6];
        // Face n is stored at index n - 1, which is what the dice test checks against the sprite
        // shown.
        for (int face = 0; face < 6; face++) dice.diceSides[face] = new Sprite { name = (face + 1).ToString() };
        return dice;
    }

    static Text MakeLabel()
    {
        GameObject made = new GameObject("turn");
        Text text = made.AddComponent<Text>();
        made.AddComponent<TurnLabel>();
        return text;
    }

    [Fact]
    public void MainmenuOpensStorePagesQuitsOnEscapeAndLoadsTheBoard()
    {
        string loaded = null;
        // The builder only records the name, but LoadScene still clears Engine.objects, which is
        // why "rateus" is gone afterwards.
        SceneManager.sceneBuilder = name => loaded = name;
        foreach (string name in new[] { "langurburja", "rateus", "othergames" }) Make<Mainmenu>(name);
        Click(GameObject.Find("rateus"));
        Click(GameObject.Find("othergames"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.langurburja", output.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", output.ToString());
        Assert.False(Application.quitRequested);
        // Escape stays held for the rest of the test, since nothing removes it.
        Input.held.Add(KeyCode.Escape);
        Engine.Frame();
        Assert.True(Application.quitRequested);
        Click(GameObject.Find("langurburja"));
        Assert.Equal("LangurBurja", loaded);
        Assert.Null(GameObject.Find("rateus"));
    }

    [Fact]
    public void DiceRollsWhenHoIsZeroAndOnAClickAndShowsTheFaceItLandsOn()
    {
        rollDice dice = MakeDice();
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("ho"));
        Assert.Equal(1.5f, dice.transform.localScale.x);
        // A click, then a hand-over, while a roll still turns: one roll lands, and the turn passes once.
        Click(dice.gameObject);
        for (int roll = 0; roll < 2; roll++)
        {
            // Engine.Run(1) is 50 frames.
            Engine.Run(1);
            int face = PlayerPrefs.GetInt("currentdice");
            Assert.InRange(face, 1, 6);
            Assert.Same(dice.diceSides[face - 1], dice.dice.sprite);
            Assert.Equal(new Vector3(1, 1, 1), dice.transform.localScale);
            // The first pass expects redturn 1 and the second expects 0.
            Assert.Equal(1 - roll, PlayerPrefs.GetInt("redturn"));
            PlayerPrefs.SetInt("currentdice", 0);
            Click(dice.gameObject);
            PlayerPrefs.SetInt("ho", 0);
        }
    }

    [Fact]
    public void RedEntersOnASixOnItsTurnAndWalksByTheDice()
    {
        Transform red = Make<redmovement>("red").transform;
        PlayerPrefs.SetInt("currentdice", 6);
        // 2.1 seconds is 105 frames, and redturn is still 0 from the reset, so the 6 alone does
        // not move red.
        Engine.Run(2.1);
        Assert.Equal(new Vector3(), red.position);
        PlayerPrefs.SetInt("redturn", 1);
        Engine.Run(2);
        PlayerPrefs.SetInt("currentdice", 3);
        Vector3[] squares = { new Vector3(-2.57f, 0.818f, 1), new Vector3(-2.139f, 0.818f, 1), new Vector3(-1.722f, 0.818f, 1), new Vector3(-1.296f, 0.818f, 1) };
        // Four squares are expected: the entry square reached on the 6, then one for each of the
        // three steps.
        Assert.Equal(squares, Watch(() => red.position, 3));
    }

    [Fact]
    public void LandingRollsHandTheTurnToRedAndBack()
    {
        MakeDice();
        Transform red = Make<redmovement>("red").transform;
        Text label = MakeLabel();
        Engine.Run(1);
        Assert.Equal("RED TURN", label.text);
        PlayerPrefs.SetInt("currentdice", 6);
        Engine.Run(2);
        Vector3 entered = new Vector3(-2.57f, 0.818f, 1);
        Assert.Equal(entered, red.position);
        Assert.Equal("Yellow turn", label.text);
        PlayerPrefs.SetInt("currentdice", 3);
        // 75 frames pass, and red is expected not to move on this 3.
        Engine.Run(1.5);
        Assert.Equal(entered, red.position);
    }

    // A click at home with no 6 leaves the piece, and so does one on red's turn; a click with a 6 enters, a later one walks 2 squares on.
    static void PieceEntersOnASixAndWalksByTheDice<T>(params Vector3[] squares) where T : MonoBehaviour, new()
    {
        GameObject piece = Make<T>("piece");
        Engine.Frame();
        Click(piece);
        Assert.Equal(new Vector3(), piece.transform.position);
        PlayerPrefs.SetInt("currentdice", 6);
        PlayerPrefs.SetInt("redturn", 1);
        Click(piece);
        Assert.Equal(new Vector3(), piece.transform.position);
        // The blocked click must leave the 6 in place for the later click to use.
        Assert.Equal(6, PlayerPrefs.GetInt("currentdice"));
        PlayerPrefs.SetInt("redturn", 0);
        Click(piece);
        Assert.Equal(squares[0], piece.transform.position);
        PlayerPrefs.SetInt("currentdice", 2);
        Click(piece);
        // squares[0] is the entry square, followed by the two squares walked on the 2.
        Assert.Equal(squares, Watch(() => piece.transform.position, 1));
    }

    [Fact]
    public void YellowEntersOnASixWalksByTheDiceAndHandsTheDiceOn()
    {
        PieceEntersOnASixAndWalksByTheDice<YellowMovement>(new Vector3(2.537f, -0.025f, 1), new Vector3(2.115f, -0.025f, 1), new Vector3(1.669f, -0.025f, 1));
        Assert.Equal(0, PlayerPrefs.GetInt("ho"));
    }

    [Fact]
    public void BlueEntersOnASixAndWalksByTheDice()
    {
        PieceEntersOnASixAndWalksByTheDice<bluemovement>(new Vector3(-0.461f, -2.188f, 1), new Vector3(-0.461f, -1.755f, 1), new Vector3(-0.461f, -1.333f, 1));
    }

    // Ten 6s bring the piece in and 54 squares on; the next 6 would overrun and is not walked, a 2 ends the track.
    static void PieceStopsAtTheEndOfItsTrack<T>(int redturn, Vector3 last) where T : MonoBehaviour, new()
    {
        // The helper runs three times in one test, so each run starts from empty objects and
        // prefs; the previous piece gets no more frames.
        Engine.Reset();
        PlayerPrefs.SetInt("redturn", redturn);
        GameObject piece = Make<T>("piece");
        Engine.Frame();
        foreach (int face in new[] { 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 2 })
        {
            PlayerPrefs.SetInt("currentdice", face);
            Click(piece);
            // 1.5 seconds, or 75 frames, lets each walk finish before the next click.
            Engine.Run(1.5);
        }
        Assert.Equal(last, piece.transform.position);
    }

    [Fact]
    public void APieceStopsAtTheEndOfItsTrack()
    {
        PieceStopsAtTheEndOfItsTrack<redmovement>(1, new Vector3(-0.453f, 0.386f, 1));
        PieceStopsAtTheEndOfItsTrack<YellowMovement>(0, new Vector3(.239f, .386f, 1));
        PieceStopsAtTheEndOfItsTrack<bluemovement>(0, new Vector3(-0.051f, -0.047f, 1));
        // LogException prints the exception's type name, so this passes only if no script threw
        // during any of the walks.
        Assert.DoesNotContain("Exception", output.ToString());
    }

    [Fact]
    public void TurnLabelNamesRedOnItsTurnElseYellow()
    {
        Text label = MakeLabel();
        Engine.Frame();
        Assert.Equal("Yellow turn", label.text);
        PlayerPrefs.SetInt("redturn", 1);
        Engine.Frame();
        Assert.Equal("RED TURN", label.text);
    }

    [Fact]
    public void CheckBlinksTheRedPieceOnRedsTurnAndStopsOffIt()
    {
        Transform red = Make<check>("red").transform;
        Vector3 small = new Vector3(0.3f, 0.3f, 0.3f);
        red.localScale = small;
        // With redturn still 0 from the reset, the scale is expected to stay put for a whole
        // second.
        Assert.Equal(new[] { small }, Watch(() => red.localScale, 1));
        PlayerPrefs.SetInt("redturn", 1);
        // One blink at a time: a change each half second.
        Assert.Equal(new[] { small, new Vector3(0.35f, 0.35f, 0.35f), new Vector3(0.3f, 0.3f, 0.35f) }, Watch(() => red.localScale, 0.8));
        PlayerPrefs.SetInt("redturn", 0);
        // These 10 frames come before the watch begins.
        Engine.Run(0.2);
        // A single entry means the scale did not change for the whole second.
        Assert.Single(Watch(() => red.localScale, 1));
    }

    [Fact]
    public void PositioncheckLogsItsSpotAtStart()
    {
        Make<Positioncheck>("red").transform.position = new Vector3(1.5f, -2, 1);
        Engine.Frame();
        // Debug.Log writes one line at a time, so the two values are expected on consecutive
        // lines.
        Assert.Contains("x1.5" + Environment.NewLine + "Y-2", output.ToString());
    }
}
