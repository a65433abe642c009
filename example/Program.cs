// The engine's host part: builds each scene's objects in code, in build order, and feeds them taps typed on standard input.
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

// Load installs this file's builder before queuing scene 0, and Settle runs frames until the scene
// is built and its scripts have started, so the first print shows the finished scene.
Scenes.Load(0);
Scenes.Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Exactly three words are needed, and both numbers parse with the invariant culture, so the
    // decimal mark is a dot on any locale; for example, tap 720 60 lands on the arrow quad that
    // every scene builds.
    if (words is ["tap", string x, string y] && float.TryParse(x, CultureInfo.InvariantCulture, out float tapX) && float.TryParse(y, CultureInfo.InvariantCulture, out float tapY))
    {
        Scenes.Tap(tapX, tapY);
    }
    else if (words is ["wait", string s] && double.TryParse(s, CultureInfo.InvariantCulture, out double seconds) && seconds >= 0)
    {
        // Sleeping lets real time pass for scripts that measure it, and Settle then runs at least
        // one frame so their Update can act on it.
        Thread.Sleep(TimeSpan.FromSeconds(seconds));
        Scenes.Settle();
    }
    else
    {
        Console.WriteLine("usage: tap X Y | wait SECONDS");
        continue;
    }
    Scenes.Print();
}

/// <summary>
/// Host helpers: running frames, feeding taps, printing the scene, and the builder that makes each
/// scene's quads.
/// </summary>
public static class Scenes
{
    public static void Load(int buildIndex)
    {
        // The builder is set on every load, so one that a test put in Engine.buildScene is
        // replaced.
        Engine.buildScene = Build;
        SceneManager.LoadScene(buildIndex);
        Settle();
    }

    // Runs frames until no scene load is pending
    public static void Settle()
    {
        // At least one frame runs even with nothing pending, and more frames run while scripts
        // queue loads, since the next frame builds the queued scene and starts its scripts.
        do
        {
            Engine.Frame();
        }
        while (Engine.LoadPending);
    }

    // A press and release at screen pixel x, y
    public static void Tap(float x, float y)
    {
        // Each Touch runs its own frame, so OnMouseDown and gesture presses come in the first
        // frame and the release in the second; the shared finger id lets a tap recognizer pair
        // them.
        Engine.Touch(0, x, y, TouchPhase.Began);
        Engine.Touch(0, x, y, TouchPhase.Ended);
        Settle();
    }

    public static GameObject Find(string name)
    {
        // Gives the first object of the active scene with that name, or null if there is none.
        return Engine.objects.Find(o => o.name == name);
    }

    public static void Print()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
        foreach (GameObject o in Engine.objects)
        {
            // Objects without a Renderer, such as the camera, are left out.
            Renderer renderer = o.GetComponent<Renderer>();
            if (renderer != null)
            {
                Vector3 p = o.transform.position, s = o.transform.localScale;
                Color c = renderer.material.color;
                Console.WriteLine(FormattableString.Invariant($"  {o.name}: {(renderer.enabled ? "shown" : "hidden")} at ({p.x:0.##}, {p.y:0.##}) size ({s.x:0.##}, {s.y:0.##}) colour ({c.r:0.##}, {c.g:0.##}, {c.b:0.##})"));
            }
        }
    }

    // A blank quad; the screen is 800 x 600 pixels, one pixel a world unit
    public static GameObject Quad(string name, float x, float y, float width, float height)
    {
        // Renderer.bounds comes from position and scale, so width and height are also the hit box,
        // centred on x, y.
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0f);
        o.transform.localScale = new Vector3(width, height, 1f);
        o.AddComponent<Renderer>();
        return o;
    }

    public static void MainCamera()
    {
        GameObject o = new GameObject("Main Camera");
        o.transform.position = new Vector3(400f, 300f, -10f);
        // Orthographic size is half the view height, so 300 maps 600 pixels to 600 units, and
        // centring on (400, 300) puts screen (0, 0) at world (0, 0); the z of -10 is dropped when
        // a hit is tested.
        o.AddComponent<Camera>().orthographicSize = 300f;
    }

    private static GameObject Arrow()
    {
        // The arrow covers x 670 to 770 and y 30 to 90 in every scene.
        return Quad("arrow", 720f, 60f, 100f, 60f);
    }

    private static GameObject[] Row(string name, int count, float x, float y)
    {
        GameObject[] row = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            // Squares 60 wide every 70 units leave 10-unit gaps; a row of 10 from x 85 centres
            // them at 85, 155, 225 and so on up to 715.
            row[i] = Quad(name + " " + i, x + i * 70f, y, 60f, 60f);
        }
        return row;
    }

    private static GameObject[] GlitterEffects(float y)
    {
        // The three quads share place and size, so a tap there hits all three, since Frame sends
        // OnMouseDown to every object hit.
        return new[] { Quad("glitter 0", 400f, y, 200f, 200f), Quad("glitter 1", 400f, y, 200f, 200f), Quad("glitter 2", 400f, y, 200f, 200f) };
    }

    public static void Build(int buildIndex)
    {
        // The camera is made first so that Camera.main, the first camera in the object list, is
        // this one; an index with no case gets only the camera.
        MainCamera();
        switch (buildIndex)
        {
            case 0:
                GameObject bottle = Quad("glue bottle", 300f, 380f, 120f, 200f);
                bottle.AddComponent<AudioSource>();
                GlueController glue = bottle.AddComponent<GlueController>();
                glue.glueShowTime = 1;
                glue.glueStream = Quad("glue stream", 300f, 220f, 20f, 120f);
                glue.glueBlob = Quad("glue blob", 300f, 140f, 160f, 40f);
                glue.arrow = Arrow();
                glue.removeAdsButton = Quad("remove ads", 90f, 550f, 140f, 60f);
                IAP iap = new GameObject("IAP").AddComponent<IAP>();
                iap.gameObject.AddComponent<IAPListener>();
                IAPButton button = glue.removeAdsButton.AddComponent<IAPButton>();
                button.productId = "remove_ads";
                // The stub button decides at once, and these lambdas hand the outcome to the IAP
                // script, dropping the product and the reason.
                button.onPurchaseCompleted += product => iap.RemoveAdsPurchased();
                button.onPurchaseFailed += (product, reason) => iap.RemoveAdsFailed();
                break;
            case 1:
                Mix mix = Quad("spoon", 400f, 380f, 100f, 200f).AddComponent<Mix>();
                mix.spoonMoveSize = 40f;
                mix.arrow = Arrow();
                mix.glueMixed = Quad("mixed glue", 400f, 160f, 300f, 80f);
                mix.glue = Quad("glue", 250f, 160f, 80f, 80f);
                mix.shavingCream = Quad("shaving cream", 400f, 160f, 80f, 80f);
                mix.foamSoap = Quad("foam soap", 550f, 160f, 80f, 80f);
                break;
            case 2:
                Borax borax = Quad("borax", 400f, 420f, 120f, 120f).AddComponent<Borax>();
                borax.boraxStream = Quad("borax stream", 400f, 260f, 20f, 200f);
                borax.boraxSpoon = Quad("borax spoon", 560f, 420f, 100f, 40f);
                borax.arrow = Arrow();
                break;
            case 3:
                SlimeColour colour = Quad("slime", 400f, 400f, 200f, 200f).AddComponent<SlimeColour>();
                colour.swatches = Row("swatch", 10, 85f, 200f);
                colour.glitterSwatches = Row("glitter swatch", 3, 330f, 100f);
                colour.glitterEffects = GlitterEffects(400f);
                colour.arrow = Arrow();
                break;
            case 4:
                SlimePlay play = Quad("slime", 400f, 350f, 200f, 200f).AddComponent<SlimePlay>();
                play.sizeIncrease = 0.5f;
                play.glitterEffects = GlitterEffects(350f);
                play.resetIcon = Quad("reset", 80f, 60f, 80f, 80f);
                play.playAgainIcon = Quad("play again", 180f, 60f, 80f, 80f);
                Arrow().AddComponent<Arrow>();
                break;
            case 5:
                Arrow2 arrow2 = Arrow().AddComponent<Arrow2>();
                // The tests expect this arrow to lead back to scene 0.
                arrow2.lastScene = true;
                arrow2.game1a = Quad("game1a", 200f, 420f, 120f, 120f);
                arrow2.game1b = Quad("game1b", 200f, 320f, 120f, 40f);
                arrow2.game2a = Quad("game2a", 400f, 420f, 120f, 120f);
                arrow2.game2b = Quad("game2b", 400f, 320f, 120f, 40f);
                arrow2.game3a = Quad("game3a", 600f, 420f, 120f, 120f);
                arrow2.game3b = Quad("game3b", 600f, 320f, 120f, 40f);
                Quad("more games", 400f, 180f, 240f, 60f).AddComponent<OtherGames>().url = "https://example.com/more-games";
                break;
        }
    }
}
