/*
 * Scene arrow with three store links: a completed tap on this object loads the next build-index
 * scene, or scene 0 when lastScene is set, and a tap on either object of a numbered pair opens
 * that pair's link through Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DigitalRubyShared;

public class Arrow2 : MonoBehaviour
{
    private TapGestureRecognizer tapGesture;

    public bool lastScene;
    public GameObject game1a;
    public GameObject game1b;
    public GameObject game2a;
    public GameObject game2b;
    public GameObject game3a;
    public GameObject game3b;


    void Start()
    {
        tapGesture = new TapGestureRecognizer();
        tapGesture.StateUpdated += TapGesture_StateUpdated;
        FingersScript.Instance.AddGesture(tapGesture);
    }

    private void TapGesture_StateUpdated(GestureRecognizer gesture)
    {
        if (gesture.State == GestureRecognizerState.Ended)
        {
            // The arrow is tested before the pairs, so a tap that overlaps both only changes
            // scene; the pairs are likewise tried in order 1, 2, 3.
            if (Helpers.IsObjectTapped(this.gameObject, gesture))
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
            else if (Helpers.IsObjectTapped(game1a, gesture) || Helpers.IsObjectTapped(game1b, gesture))
            {
                // Both objects of a pair open the same link, so either can serve as the button.
                Application.OpenURL("itms-apps://itunes.apple.com/app/idOTHER_GAME_1_APP_ID");
            }
            else if (Helpers.IsObjectTapped(game2a, gesture) || Helpers.IsObjectTapped(game2b, gesture))
            {
                Application.OpenURL("itms-apps://itunes.apple.com/app/idOTHER_GAME_2_APP_ID");
            }
            else if (Helpers.IsObjectTapped(game3a, gesture) || Helpers.IsObjectTapped(game3b, gesture))
            {
                Application.OpenURL("itms-apps://itunes.apple.com/app/idOTHER_GAME_3_APP_ID");
            }
        }
    }
}
