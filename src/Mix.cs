/*
 * Mixing step: each completed tap on this spoon moves it sideways by spoonMoveSize, alternating
 * direction, and after spoonMoveRequired taps it swaps the separate ingredients for the mixed glue
 * and shows the arrow. From then on a tap on the arrow loads the next build-index scene. The
 * spoonFinished flag switches the handler between these two phases.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DigitalRubyShared;

public class Mix : MonoBehaviour
{
    public GameObject arrow;
    public GameObject glueMixed;
    public GameObject glue;
    public GameObject shavingCream;
    public GameObject foamSoap;

    private TapGestureRecognizer tapGesture;

    private int spoonMoveTimes = 0;
    private bool spoonFinished = false;

    [Tooltip("Set the required touches for the swipe."), Range(1, 5)]
    public int SwipeTouchCount = 1;

    [Tooltip("Whether the gesture can end immediately or must wait for the finger to lift before ending. If true, multiple swipes can be done without lifting the finger.")]
    public bool EndImmediately = true;

    public float spoonMoveSize = 0.75f;
    public bool spoonOnRight = true;

    public int spoonMoveRequired = 6;


    void Start()
    {
        // One way to reduce memory allocations when a gesture repeats over and over is to create it once and keep it around for future use.
        tapGesture = new TapGestureRecognizer();

        tapGesture.StateUpdated += TapGesture_StateUpdated;

        FingersScript.Instance.AddGesture(tapGesture);

        Helpers.SetVisible(arrow, false);
        Helpers.SetVisible(glueMixed, false);
        Helpers.SetVisible(glue, true);
        Helpers.SetVisible(shavingCream, true);
        Helpers.SetVisible(foamSoap, true);
    }

    void Update()
    {
        // Re-applied every frame so inspector changes to SwipeTouchCount take effect while
        // running; the tap then tracks exactly that many touches.
        tapGesture.MinimumNumberOfTouchesToTrack = tapGesture.MaximumNumberOfTouchesToTrack = SwipeTouchCount;
    }

    private void TapGesture_StateUpdated(GestureRecognizer gesture)
    {
        if (!spoonFinished)
        {
            if (gesture.State == GestureRecognizerState.Ended && Helpers.IsObjectTapped(this.gameObject, gesture))
            {
                // Example with spoonOnRight true and size 0.75: the first tap moves x by -0.75 and
                // clears the flag, the next moves +0.75, so the spoon swings between two spots.
                float direction = spoonMoveSize;
                if (spoonOnRight)
                {
                    direction = spoonMoveSize * -1;
                    spoonOnRight = false;
                }
                else
                {
                    spoonOnRight = true;
                }

                Vector3 spoonMove = new Vector3(direction, 0f, 0f);
                transform.position = transform.position + spoonMove;

                spoonMoveTimes++;
                // With the default of 6, the sixth tap finishes mixing, and the spoon ends where
                // it started because an even count of alternating moves cancels out.
                if (spoonMoveTimes >= spoonMoveRequired)
                {
                    spoonFinished = true;
                    Helpers.SetVisible(arrow, true);
                    Helpers.SetVisible(glueMixed, true);
                    Helpers.SetVisible(glue, false);
                    Helpers.SetVisible(shavingCream, false);
                    Helpers.SetVisible(foamSoap, false);
                }
            }
        }
        else
        {
            if (Helpers.IsObjectTapped(arrow, gesture) && spoonFinished)
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            }
        }
    }
}
