/*
 * Checks the rules of the example's SampleScene by setting input axes, moving objects by hand and
 * stepping frames of chosen lengths through the engine. Before each test the constructor resets
 * the static time scale and axes, rebuilds the scene and runs one short frame, so each script's
 * Start has run before a test begins.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

//one test a job, each on the example's SampleScene; one class, as the engine's state is static
public class GameTests
{
    const float Step = 0.04f; //one frame at 25 frames a second
    const float Top = 5f; //camera bounds
    /// <summary>
    /// Half the field's width, 5 × 16/9 ≈ 8.889, matching the camera's orthographic size and aspect
    /// in BuildSampleScene.
    /// </summary>
    const float Right = Top * (16f / 9f);

    public GameTests()
    {
        // A game-over or win test leaves timeScale at 0, and the engine multiplies each frame's
        // seconds by it, so without this reset every later frame would pass no time.
        Time.timeScale = 1f;
        foreach (string axis in new[] { "Horizontal", "Vertical", "Cancel" })
        {
            Input.SetAxis(axis, 0f);
        }
        Program.Register();
        Engine.Load("SampleScene");
        Engine.Frame(Step);
    }

    /// <summary>
    /// Each lookup searches the live scene again, so after a reload these find the rebuilt objects,
    /// not the discarded ones.
    /// </summary>
    static GeneralScript General => GameObject.Find("Main Camera").GetComponent<GeneralScript>();
    static GameObject Cube => GameObject.Find("Cube");
    static GameObject[] Apples() => Engine.Objects.Where(g => g.GetComponent<AppleScript>() != null).ToArray();
    static bool Shown(string notice) => GameObject.Find(notice).GetComponent<SpriteRenderer>().enabled;

    [Fact]
    public void StartOfPlayLaysOutTwentyApplesAndTheBox()
    {
        GameObject[] apples = Apples();
        Assert.Equal(20, apples.Length);
        Assert.All(apples, apple =>
        {
            Assert.InRange(apple.transform.position.x, -Right, Right);
            Assert.InRange(apple.transform.position.y, -Top, Top);
            Assert.Equal(-1f, apple.transform.position.z);
        });
        Assert.False(Shown("GameOver") || Shown("YouWin"));
        Assert.Equal(new Vector3(0f, 0f, -1f), Cube.transform.position);
        Assert.Equal(new Vector3(0.4f, 0.4f, 0f), Cube.transform.localScale);
    }

    [Fact]
    public void CountdownEndsInGameOverWithTimeStandingStill()
    {
        // After the setup frame of 0.04 s the text reads 19, and after 1.04 s it reads 18.
        Assert.Equal("19", General.CountdownText.text);
        Engine.Frame(1f);
        Assert.Equal("18", General.CountdownText.text);
        // Eighteen more seconds bring the total to 19.04 s, where the text reads 0 and the
        // game-over notice shows.
        for (int i = 0; i < 18; i++)
        {
            Engine.Frame(1f);
        }
        Assert.Equal("0", General.CountdownText.text);
        Assert.True(Shown("GameOver"));
        Assert.Equal(0f, Time.timeScale);
        // With timeScale 0 this frame passes no time, so the text stays at 0.
        Engine.Frame(1f);
        Assert.Equal("0", General.CountdownText.text);
    }

    [Fact]
    public void ArrowsMoveTheBoxUpToTheCameraBounds()
    {
        Input.SetAxis("Horizontal", 1f);
        Input.SetAxis("Vertical", -1f);
        // One tenth of a second at full axis moves the box 1 unit, so 2 s would move it 20 units,
        // well past the bounds it is held to.
        Engine.Frame(0.1f);
        Assert.Equal(1f, Cube.transform.position.x, 4);
        Engine.Frame(2f);
        Assert.Equal(new Vector3(Right, -Top, -1f), Cube.transform.position);
        Input.SetAxis("Horizontal", -1f);
        Input.SetAxis("Vertical", 1f);
        Engine.Frame(2f);
        Assert.Equal(new Vector3(-Right, Top, -1f), Cube.transform.position);

        CubeScript box = Cube.GetComponent<CubeScript>();
        // The test expects the scale to follow width and height, with the collider each one
        // larger.
        box.width = 1f;
        box.height = 0.5f;
        Engine.Frame(Step);
        Assert.Equal(new Vector3(1f, 0.5f, 0f), Cube.transform.localScale);
        Assert.Equal(new Vector3(2f, 1.5f, 0f), Cube.GetComponent<BoxCollider>().size);
    }

    [Fact]
    public void TheBoxPicksTheAppleItIsOn()
    {
        //an apple with no other within the box's reach
        GameObject apple = Apples().First(a => Apples().All(b => b == a
            || Math.Abs(a.transform.position.x - b.transform.position.x) > 1f
            || Math.Abs(a.transform.position.y - b.transform.position.y) > 1f));
        Cube.transform.position = apple.transform.position;
        Engine.Frame(Step);
        Assert.DoesNotContain(apple, Engine.Objects);
        Assert.Equal(1, General.ApplesGo);
        CubeScript box = Cube.GetComponent<CubeScript>();
        // One pick grows the box from 0.4 to 0.45 on both sides.
        Assert.Equal(0.45f, box.width, 5);
        Assert.Equal(0.45f, box.height, 5);
    }

    [Fact]
    public void PickingAllTwentyWins()
    {
        for (int i = 0; i < 20 && Apples().Length > 0; i++)
        {
            Cube.transform.position = Apples()[0].transform.position;
            Engine.Frame(Step);
        }
        // The last pick happens in the trigger step, which runs after every Update of its frame,
        // so one more frame is stepped before the win is checked.
        Engine.Frame(Step);
        Assert.Equal(20, General.ApplesGo);
        Assert.True(Shown("YouWin"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void CancelRestartsTheScene()
    {
        GameObject[] apples = Apples();
        Cube.transform.position = apples[0].transform.position;
        // One 20 s frame runs the whole countdown out while the box sits on an apple.
        Engine.Frame(20f);
        Assert.True(Shown("GameOver"));

        Input.SetAxis("Cancel", 1f);
        // Cancel asks for a reload, which the engine does at the end of this frame; the next frame
        // runs the new objects' Start.
        Engine.Frame(Step);
        Input.SetAxis("Cancel", 0f);
        Assert.Equal(1f, Time.timeScale);
        Engine.Frame(Step);
        Assert.Equal(0, General.ApplesGo);
        // All 20 apples of the rebuilt scene are new objects, none carried over.
        Assert.Equal(20, Apples().Except(apples).Count());
        Assert.False(Shown("GameOver") || Shown("YouWin"));
    }

    [Fact]
    public void AddTimePutsTenSecondsOnTheCountdown()
    {
        Assert.Equal("19", General.CountdownText.text);
        General.AddTime();
        Engine.Frame(Step);
        Assert.Equal("29", General.CountdownText.text);
    }

    [Fact]
    public void TheSphereStaysUntilTheBoxTakesIt()
    {
        GameObject sphere = GameObject.Find("Sphere");
        SphereScript script = sphere.GetComponent<SphereScript>();
        Assert.InRange(script.randomX, -Right, Right);
        Assert.InRange(script.randomY, -Top, Top);

        //an apple on the sphere, the box far from it: neither goes
        Cube.transform.position = new Vector3(script.randomX > 0f ? -8f : 8f, 0f, -1f);
        GameObject apple = Apples()[0];
        apple.transform.position = new Vector3(script.randomX, script.randomY, -1f);
        Engine.Frame(Step);
        Assert.Equal(new Vector3(script.randomX, script.randomY, -1f), sphere.transform.position);
        Assert.Contains(sphere, Engine.Objects);
        Assert.Contains(apple, Engine.Objects);

        Cube.transform.position = sphere.transform.position;
        Engine.Frame(Step);
        Assert.DoesNotContain(sphere, Engine.Objects);
    }
}
