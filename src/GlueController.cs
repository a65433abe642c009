/*
 * First screen of the flow: on the app's first scene load it reads the saved purchase flag and
 * starts the ads SDK, then runs a tap-to-pour step. A tap on this object plays its AudioSource,
 * shows the stream and blob and stamps the time; Update hides the stream after glueShowTime
 * seconds and then shows the arrow, whose tap loads the next build-index scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DigitalRubyShared;

public class GlueController : MonoBehaviour
{
    private TapGestureRecognizer tapGesture;
    public double glueShowTime;

    public GameObject glueStream;
    public GameObject glueBlob;
    public GameObject arrow;

    private System.DateTime timePressed;

    private bool glueFinished;
    public GameObject removeAdsButton;


    private string gameId = "YOUR_UNITY_ADS_GAME_ID";

    void Start()
    {
        if (Helpers.FirstScene)
        {
            // Helpers.FirstScene is static, so clearing it here keeps the load and ad setup to
            // once per app run even if this scene is loaded again.
            Helpers.FirstScene = false;
            IAPData.Load();
            UnityEngine.Advertisements.Advertisement.Initialize(gameId);
        }

        tapGesture = new TapGestureRecognizer();
        tapGesture.StateUpdated += TapGesture_StateUpdated;
        FingersScript.Instance.AddGesture(tapGesture);

        Helpers.SetVisible(glueStream, false);
        Helpers.SetVisible(glueBlob, false);

        Helpers.SetVisible(arrow, false);

        if (IAPData.RemoveAdsPurchased && removeAdsButton != null)
        {
            Destroy(removeAdsButton);
        }
    }

    private void TapGesture_StateUpdated(GestureRecognizer gesture)
    {
        if (gesture.State == GestureRecognizerState.Ended)
        {
            if (Helpers.IsObjectTapped(this.gameObject, gesture))
            {
                var sound = GetComponent<AudioSource>();
                sound.Play();

                Helpers.SetVisible(glueStream, true);
                Helpers.SetVisible(glueBlob, true);
                timePressed = System.DateTime.Now;
                glueFinished = true;
            }
            else if (Helpers.IsObjectTapped(arrow, gesture) && glueFinished)
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            }
        }
    }

    void Update()
    {
        // The stream hides here even before any tap, because the default timestamp is long past;
        // only the arrow waits for glueFinished.
        if (timePressed.AddSeconds(glueShowTime) <= System.DateTime.Now)
        {
            Helpers.SetVisible(glueStream, false);
            if (glueFinished)
            {
                Helpers.SetVisible(arrow, true);
            }
        }
    }
}
