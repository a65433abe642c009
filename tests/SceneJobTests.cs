/*
 * Walks each of the six scenes the example builds through its job by tapping screen pixels, which
 * equal world units. It checks what is shown, the printed output, the shared AppModel pick and the
 * active scene; timed steps sleep a second and then Settle so that Update runs again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

// One test a scene's job, through the scenes as the example builds them
public class SceneJobTests : SceneTest
{
    [Fact]
    public void GlueBottlePoursThenTheArrowLeadsOn()
    {
        Helpers.FirstScene = true;
        Scenes.Load(0);
        // Taps on the hidden arrow and on empty space before pouring must leave scene 0.
        Scenes.Tap(720f, 60f);
        Scenes.Tap(600f, 500f);
        Assert.Equal(0, ActiveScene);
        Scenes.Tap(300f, 380f);
        Assert.Contains("Sound: glue bottle", output.ToString());
        Assert.True(Shown("glue stream") && Shown("glue blob"));
        Assert.False(Shown("arrow"));
        // glueShowTime is 1 in the builder, so one second of sleep should be enough for the stream
        // to go and the arrow to show.
        Thread.Sleep(1000);
        Scenes.Settle();
        Assert.False(Shown("glue stream"));
        Assert.True(Shown("glue blob") && Shown("arrow"));
        Scenes.Tap(720f, 60f);
        Assert.Equal(1, ActiveScene);
        Scenes.Load(0);
        // Scene 0 has been loaded twice, yet ads must be initialised only once.
        Assert.Single(Regex.Matches(output.ToString(), "Ads: initialised"));
    }

    [Fact]
    public void SpoonMixesAfterEnoughTaps()
    {
        Scenes.Load(1);
        List<float> spoonX = new List<float>();
        for (int i = 0; i < 6; i++)
        {
            Assert.False(Shown("arrow"));
            Scenes.Tap(Scenes.Find("spoon").transform.position.x, 380f);
            spoonX.Add(Scenes.Find("spoon").transform.position.x);
        }
        // With spoonMoveSize 40 the spoon swings between 360 and 400, and the test taps at its
        // current x so that each tap hits it.
        Assert.Equal(new[] { 360f, 400f, 360f, 400f, 360f, 400f }, spoonX);
        Assert.True(Shown("mixed glue") && Shown("arrow"));
        Assert.False(Shown("glue") || Shown("shaving cream") || Shown("foam soap"));
        Scenes.Tap(720f, 60f);
        Assert.Equal(2, ActiveScene);
    }

    [Fact]
    public void BoraxPoursThenTheArrowLeadsOn()
    {
        Scenes.Load(2);
        Scenes.Tap(720f, 60f);
        Assert.Equal(2, ActiveScene);
        Scenes.Tap(400f, 420f);
        Assert.True(Shown("borax stream"));
        Assert.False(Shown("borax spoon"));
        Thread.Sleep(1000);
        Scenes.Settle();
        Assert.False(Shown("borax stream"));
        Assert.True(Shown("arrow"));
        Scenes.Tap(720f, 60f);
        Assert.Equal(3, ActiveScene);
    }

    [Fact]
    public void ColourOrGlitterIsPickedThenAnAdShows()
    {
        Scenes.Load(3);
        // Glitter swatches are centred at 330, 400 and 470, so x 400 picks index 1; colour
        // swatches start at 85 in steps of 70, so x 155 picks index 1 and x 225 index 2.
        Scenes.Tap(400f, 100f);
        Assert.True(Shown("glitter 1"));
        Assert.Equal(1, AppModel.glitterEffectSelected);
        Assert.False(AppModel.glitterEffectIsColour);
        Scenes.Tap(155f, 200f);
        Assert.False(Shown("glitter 1"));
        Assert.Equal(Color.red, Renderer("slime").material.color);
        Assert.Equal(Color.red, AppModel.glitterEffectColour);
        Assert.Equal(-1, AppModel.glitterEffectSelected);
        Scenes.Tap(720f, 60f);
        Assert.Contains("Ads: an ad is shown", output.ToString());
        Assert.Equal(4, ActiveScene);
    }

    [Fact]
    public void SlimeShowsThePickGrowsTowardTheTapAndResets()
    {
        Scenes.Load(3);
        Scenes.Tap(225f, 200f);
        Scenes.Tap(720f, 60f);
        Transform slime = Scenes.Find("slime").transform;
        Assert.Equal(Color.blue, Renderer("slime").material.color);
        Scenes.Tap(460f, 320f);
        // From (400, 350), a tap at (460, 320) should move the slime halfway, to (430, 335), and
        // grow it by sizeIncrease 0.5 times the offsets 60 and 30, to 230 by 215.
        Assert.Equal(new Vector3(430f, 335f, 0f), slime.position);
        Assert.Equal(new Vector3(230f, 215f, 1f), slime.localScale);
        Scenes.Tap(80f, 60f);
        Assert.Equal(new Vector3(400f, 350f, 0f), slime.position);
        Assert.Equal(new Vector3(200f, 200f, 1f), slime.localScale);

        Scenes.Load(3);
        Scenes.Tap(470f, 100f);
        Scenes.Tap(720f, 60f);
        Assert.False(Shown("slime"));
        Assert.True(Shown("glitter 2"));
        Scenes.Tap(180f, 60f);
        Assert.Equal(0, ActiveScene);
    }

    [Fact]
    public void ArrowLeadsToTheNextSceneOrBackToTheFirst()
    {
        Scenes.Load(4);
        Scenes.Tap(720f, 60f);
        Assert.Equal(5, ActiveScene);
        Scenes.Load(4);
        // The flag is set after the build, on the same arrow, so that the other branch is taken.
        Scenes.Find("arrow").GetComponent<Arrow>().lastScene = true;
        Scenes.Tap(720f, 60f);
        Assert.Equal(0, ActiveScene);
    }

    [Fact]
    public void MoreGamesOpenTheirLinksAndTheArrowLeadsBack()
    {
        Scenes.Load(5);
        Scenes.Tap(200f, 320f);
        Scenes.Tap(400f, 420f);
        Scenes.Tap(600f, 320f);
        Scenes.Tap(400f, 180f);
        Assert.Equal(new[] { "idOTHER_GAME_1_APP_ID", "idOTHER_GAME_2_APP_ID", "idOTHER_GAME_3_APP_ID", "https://example.com/more-games" },
            Regex.Matches(output.ToString(), @"Open URL: (?:itms-apps://itunes\.apple\.com/app/)?(\S+)").Select(m => m.Groups[1].Value));
        Scenes.Tap(720f, 60f);
        Assert.Equal(0, ActiveScene);
    }
}
