/*
 * Each test rebuilds the Host scene, plays frames as input words, then reads part colours, camera
 * and character transforms and the GUI buttons recorded in the last frame. The scene, the input
 * and the GUI record all live in static fields, so a test sees only what its own Load and frames
 * left there. That works because xUnit runs the tests of one class one after another by default.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test loads the example's scene 0 and plays frames through the example's own frame code.
public class ViewerTests
{
    static Color Colour(string part) => GameObject.Find(part).renderer.material.color;

    /// <summary>
    /// Each coordinate is compared after rounding to three decimal places.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }

    [Fact]
    public void HoverTintsThePartAndShowsItsName()
    {
        Host.Load(false);
        Host.Frame("over=lung at=100,200");
        Assert.Equal(Color.green, Colour("lung"));
        // A part that is not hovered keeps the see-through tint it got at load.
        Assert.Equal(new Color(1, 1, 1, 0.2f), Colour("skin1"));
        // Assert.Single also proves that exactly one button was drawn, since Frame clears the
        // record at the start of each frame.
        Assert.Equal(("lung", new Rect(120, 400, 300, 30), Color.cyan), Assert.Single(GUI.buttons));
        // An empty line points at nothing, so lung gets OnMouseExit.
        Host.Frame("");
        Assert.Equal(Color.white, Colour("lung"));
        Assert.Empty(GUI.buttons);
    }

    [Fact]
    public void OrbitZoomsPansAndTurns()
    {
        Host.Load(false);
        Transform camera = Camera.main.transform;
        Host.Frame("scroll=-1");
        Host.Frame("scroll=-1");
        Assert.Equal(5.5f, Camera.main.orthographicSize);
        for (int i = 0; i < 13; i++)
        {
            Host.Frame("scroll=1");
        }
        // From 5.5, thirteen scroll-in frames are expected to end exactly at 0.5, so the size
        // stops there rather than going on.
        Assert.Equal(0.5f, Camera.main.orthographicSize);
        Host.Frame("button=0 mouse=1,0");
        Near(new Vector3(0, 5, 0), camera.eulerAngles);
        Host.Frame("button=1 mouse=1,1");
        float sin5 = MathF.Sin(5 * MathF.PI / 180), cos5 = MathF.Cos(5 * MathF.PI / 180);
        // These numbers are the camera's own offset (-0.1, -0.1, 0) turned by the 5-degree yaw
        // above. Its x part -0.1 becomes x = -0.1·cos5 and z = +0.1·sin5, and the offset is added
        // to the start point (0, 0, -30).
        Near(new Vector3(-0.1f * cos5, -0.1f, -30 + 0.1f * sin5), camera.position);
    }

    [Fact]
    public void OrbitPitchIsClampedAfterOneWrap()
    {
        // -370 is one turn below -10, so one added 360 brings it inside both ranges.
        Assert.Equal(-10, MouseOrbit.ClampAngle(-370, -200, 200), 3);
        Assert.Equal(-10, MouseOrbitFixed.ClampAngle(-370, -90, 90), 3);
        Host.Load(false);
        // Pitch 240 is clamped to 200, which reads back as pitch 340 turned half round.
        Host.Frame("button=0 mouse=0,-100");
        Near(new Vector3(340, 180, 180), Camera.main.transform.eulerAngles);
    }

    [Fact]
    public void FixedOrbitZoomsPansAndTurnsInSteps()
    {
        Host.Load(true);
        Host.Frame("button=0,1 mouse=1,0 scroll=1");
        Assert.Equal(4.9f, Camera.main.orthographicSize, 3);
        Near(new Vector3(0.4f, 0, -30), Camera.main.transform.position);
        Near(new Vector3(0, 335, 0), Camera.main.transform.eulerAngles);
        for (int i = 0; i < 60; i++)
        {
            Host.Frame("scroll=1");
        }
        Assert.Equal(0.1f, Camera.main.orthographicSize, 3);
    }

    [Fact]
    public void WalkFollowsTheCameraAtAFixedHeight()
    {
        Host.Load(false);
        Camera.main.transform.rotation = Quaternion.Euler(30, 0, 0);
        Transform character = GameObject.Find("character").transform;
        Host.Frame("keys=UpArrow dt=1");
        // The camera is pitched 30 degrees, so a 3-unit step along its view is (0, -1.5, 3·cos30 ≈
        // 2.598). The expected position keeps only the horizontal part and leaves y at 5.94.
        Near(new Vector3(0, 5.94f, 3 * MathF.Cos(MathF.PI / 6)), character.position);
        Host.Frame("keys=DownArrow,LeftArrow dt=1");
        // Down cancels the previous forward step exactly, and Left adds -3 on x in the same frame.
        Near(new Vector3(-3, 5.94f, 0), character.position);
    }

    [Fact]
    public void PartsLoadSeeThrough()
    {
        Host.Load(false);
        foreach (string part in Host.parts)
        {
            Assert.Equal(part.StartsWith("hair") ? 0.1f : 0.2f, Colour(part).a);
        }
    }

    [Fact]
    public void AnUnassignedPartThrowsAndLeavesTheLaterOnesOpaque()
    {
        Host.Load(false);
        objectOpacity opacity = UnityEngine.Object.FindObjectOfType<objectOpacity>();
        // Hair is set white first, so the assertion can tell whether Awake reached it before
        // throwing on lung.
        GameObject.Find("hair").renderer.material.color = Color.white;
        opacity.lung = null;
        Assert.Throws<NullReferenceException>(opacity.Awake);
        Assert.Equal(Color.white, Colour("hair"));
    }

    [Fact]
    public void ResetBuildsTheSceneAnew()
    {
        Host.Load(false);
        GameObject lung = GameObject.Find("lung");
        Host.Frame("over=lung reset");
        // The reset is carried out at the end of the frame, so Find returns a new lung with its
        // load tint rather than the hover colour.
        Assert.NotSame(lung, GameObject.Find("lung"));
        Assert.Equal(new Color(1, 1, 1, 0.2f), Colour("lung"));
    }

    [Fact]
    public void NoFrameIsPlayedAfterQuit()
    {
        Host.Load(false);
        StringWriter output = new StringWriter();
        Host.Run(new StringReader("quit\nscroll=-1\n"), output);
        // The first line quits, so the scroll on the second line is never read and the size stays
        // at its starting 5.
        Assert.Equal(5f, Camera.main.orthographicSize);
    }
}
