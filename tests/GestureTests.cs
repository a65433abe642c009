using System.Collections.Generic;
using System.Threading;
using DigitalRubyShared;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// A tap through the gesture replacement and the camera to Helpers
public class GestureTests : SceneTest
{
    private readonly TapGestureRecognizer tap = new TapGestureRecognizer();
    private readonly List<string> heard = new List<string>();
    private GameObject quad;
    private GameObject bare;

    public GestureTests()
    {
        Engine.buildScene = buildIndex =>
        {
            Scenes.MainCamera();
            quad = Scenes.Quad("quad", 200f, 200f, 100f, 100f);
            bare = new GameObject("no renderer");
            FingersScript.Instance.AddGesture(tap);
        };
        tap.StateUpdated += gesture => heard.Add(gesture.State + " " + Helpers.IsObjectTapped(quad, gesture) + " "
            + Helpers.IsObjectTapped(bare, gesture) + " " + Helpers.GetObjectTapped(new[] { bare, quad }, gesture)?.name);
        SceneManager.LoadScene(0);
        Scenes.Settle();
    }

    [Fact]
    public void TapFindsTheObjectUnderItOnly()
    {
        // One pixel is one unit, so (240, 160) falls inside the quad's 150 to 250 square and (260,
        // 200) lies past its right edge.
        Scenes.Tap(240f, 160f);
        Scenes.Tap(260f, 200f);
        Assert.Equal(new[] { "Ended True False quad", "Ended False False " }, heard);
    }

    [Fact]
    public void MovedSlowOrWrongTouchCountFailsAndAnotherSceneHearsNothing()
    {
        // The failures come from moving 30 units against a limit of 20, holding 100 ms against 50,
        // and two fingers against a maximum of one; once two are allowed, the last pair ends.
        Engine.Touch(0, 200f, 200f, TouchPhase.Began);
        Engine.Touch(0, 230f, 200f, TouchPhase.Ended);
        tap.ThresholdSeconds = 0.05f;
        Engine.Touch(0, 200f, 200f, TouchPhase.Began);
        Thread.Sleep(100);
        Engine.Touch(0, 200f, 200f, TouchPhase.Ended);
        tap.ThresholdSeconds = 0.5f;
        for (int max = 1; max <= 2; max++)
        {
            tap.MaximumNumberOfTouchesToTrack = max;
            Engine.Touch(0, 200f, 200f, TouchPhase.Began);
            Engine.Touch(1, 210f, 200f, TouchPhase.Began);
            Engine.Touch(0, 200f, 200f, TouchPhase.Ended);
            Engine.Touch(1, 210f, 200f, TouchPhase.Ended);
        }
        Assert.Equal(new[] { "Failed True False quad", "Failed True False quad", "Failed True False quad", "Ended True False quad" }, heard);

        // Loading scene 5 uses the example's builder and drops the old FingersScript object, so
        // the gesture is fed no more touches.
        Scenes.Load(5);
        Scenes.Tap(200f, 200f);
        Assert.Equal(4, heard.Count);
    }
}
