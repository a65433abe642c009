/*
 * Pouring step: a tap on this object shows the stream, hides the spoon and stamps the time; Update
 * then hides the stream and shows the arrow once glueShowTime seconds pass, and a tap on the arrow
 * loads the next build-index scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DigitalRubyShared;

public class Borax : MonoBehaviour
{
    private TapGestureRecognizer tapGesture;
    public double glueShowTime = 1;

    public GameObject boraxStream;
    public GameObject boraxSpoon;

    private System.DateTime timePressed;

    public GameObject arrow;
    private bool boraxFinished;


    void Start()
    {
        tapGesture = new TapGestureRecognizer();
        tapGesture.StateUpdated += TapGesture_StateUpdated;
        FingersScript.Instance.AddGesture(tapGesture);

        Helpers.SetVisible(boraxStream, false);
        Helpers.SetVisible(arrow, false);
    }

    private void TapGesture_StateUpdated(GestureRecognizer gesture)
    {
        if (gesture.State == GestureRecognizerState.Ended)
        {
            if (Helpers.IsObjectTapped(this.gameObject, gesture))
            {
                Helpers.SetVisible(boraxStream, true);
                Helpers.SetVisible(boraxSpoon, false);
                timePressed = System.DateTime.Now;
                // The flag gates both the timed reveal and the arrow tap; IsObjectTapped checks
                // bounds, not visibility, so the hidden arrow could otherwise still be hit.
                boraxFinished = true;
            }
            else if (Helpers.IsObjectTapped(arrow, gesture) && boraxFinished)
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            }
        }
    }

    void Update()
    {
        // Example: tapped at time t with the default 1 second, the arrow appears on the first
        // frame at or after t + 1.
        if (timePressed.AddSeconds(glueShowTime) <= System.DateTime.Now && boraxFinished)
        {
            Helpers.SetVisible(boraxStream, false);
            Helpers.SetVisible(arrow, true);
        }
    }
}
