/*
 * Play screen: a tap on the slime stretches it and shifts it toward the tapped side, the reset
 * icon restores its start scale and position, and the play-again icon loads scene 0. ClearGlitter
 * reads AppModel to pick the slime, either this object tinted with the saved colour or the chosen
 * glitter effect shown in its place, so Start must call it before recording the original
 * transform.
 */
using UnityEngine;
using DigitalRubyShared;
using UnityEngine.SceneManagement;

public class SlimePlay : MonoBehaviour
{
    private TapGestureRecognizer tapGesture;

    public float sizeIncrease;
    public GameObject resetIcon;
    public GameObject playAgainIcon;
    private GameObject slime;

    public GameObject[] glitterEffects;

    private Vector3 originalSlimeScale;
    private Vector3 originalSlimePosition;

    void Start()
    {
        tapGesture = new TapGestureRecognizer();
        tapGesture.StateUpdated += TapGesture_StateUpdated;
        FingersScript.Instance.AddGesture(tapGesture);

        ClearGlitter();

        originalSlimeScale = slime.transform.localScale;
        originalSlimePosition = slime.transform.position;
    }

    private void TapGesture_StateUpdated(GestureRecognizer gesture)
    {
        if (gesture.State == GestureRecognizerState.Ended)
        {
            Renderer renderer = slime.GetComponent<Renderer>();

            if (renderer == null) { return; }

            Bounds bounds = renderer.bounds;
            Vector3 worldMousePos = Camera.main.ScreenToWorldPoint(new Vector3(gesture.StartFocusX, gesture.StartFocusY, -Camera.main.transform.position.z));
            worldMousePos.z = bounds.center.z;

            // Icons are checked before the slime, so a tap on an icon over the slime does not
            // stretch it.
            if (Helpers.IsObjectTapped(resetIcon, gesture))
            {
                slime.transform.localScale = originalSlimeScale;
                slime.transform.position = originalSlimePosition;
                ClearGlitter();
            }
            else if (Helpers.IsObjectTapped(playAgainIcon, gesture))
            {
                if (!IAPData.RemoveAdsPurchased)
                {
                    SceneManager.LoadScene(0);
                }
                else
                {
                    SceneManager.LoadScene(0);
                }
            }
            else if (bounds.Contains(worldMousePos))
            {
                // Get distance from centre of object
                float differenceX = worldMousePos.x - bounds.center.x;
                float differenceY = worldMousePos.y - bounds.center.y;

                // Apply directionally to slime
                Vector3 scaleWithDirection = new Vector3(sizeIncrease * differenceX, sizeIncrease * differenceY, 0);
                // Example: sizeIncrease 0.1 and a tap 2 right of and 1 above centre add (0.2, 0.1)
                // to both scale and position; a tap left of centre moves the slime left but still
                // grows it, since scale uses absolute values.
                slime.transform.localScale += new Vector3(Mathf.Abs(sizeIncrease * differenceX), Mathf.Abs(sizeIncrease * differenceY), 0f);

                slime.transform.position = slime.transform.position + scaleWithDirection;
            }
        }
    }

    private void ClearGlitter()
    {
        foreach (GameObject effect in glitterEffects)
        {
            Helpers.SetVisible(effect, false);
        }

        // A chosen effect replaces this object: it is hidden and the effect becomes the slime, and
        // reset reapplies the same choice.
        if (AppModel.glitterEffectSelected != -1)
        {
            Helpers.SetVisible(this.gameObject, false);
            slime = glitterEffects[AppModel.glitterEffectSelected];
            Helpers.SetVisible(slime, true);
        }
        else if (AppModel.glitterEffectIsColour)
        {
            GetComponent<Renderer>().material.color = AppModel.glitterEffectColour;
            slime = this.gameObject;
        }
    }
}
