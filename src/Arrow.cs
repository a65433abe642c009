/*
 * Loads the next scene in build order when this object is tapped, or scene 0 when lastScene is
 * set, so the last screen loops back to the start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DigitalRubyShared;

public class Arrow : MonoBehaviour
{
    private TapGestureRecognizer tapGesture;

    public bool lastScene;

    void Start()
    {
        tapGesture = new TapGestureRecognizer();
        tapGesture.StateUpdated += TapGesture_StateUpdated;
        FingersScript.Instance.AddGesture(tapGesture);
    }

    private void TapGesture_StateUpdated(GestureRecognizer gesture)
    {
        // A tap counts only once it has ended and its start point falls inside this object's
        // renderer bounds.
        if (gesture.State == GestureRecognizerState.Ended && Helpers.IsObjectTapped(this.gameObject, gesture))
        {
            if (!lastScene)
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            }
            else
            {
                SceneManager.LoadScene(0);
            }
        }
    }
}
