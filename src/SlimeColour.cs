/*
 * Colour and glitter picker: Start paints swatches 1 to 9 with fixed colours, hides all glitter
 * effects and writes defaults to AppModel. A tap on a swatch tints this object and stores the
 * colour, a tap on a glitter swatch shows the effect at the same index and stores that index, and
 * the arrow shows an ad unless removal was bought, then loads the next build-index scene. AppModel
 * carries the choice to the play scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DigitalRubyShared;

public class SlimeColour : MonoBehaviour
{
    private TapGestureRecognizer tapGesture;

    public GameObject arrow;
    public GameObject[] swatches;

    public GameObject[] glitterSwatches;
    public GameObject[] glitterEffects;

    void Start()
    {
        tapGesture = new TapGestureRecognizer();
        tapGesture.StateUpdated += TapGesture_StateUpdated;
        FingersScript.Instance.AddGesture(tapGesture);

        // Swatch 0 keeps its own material colour; the array needs at least ten entries.
        swatches[1].GetComponent<Renderer>().material.color = Color.red;
        swatches[2].GetComponent<Renderer>().material.color = Color.blue;
        swatches[3].GetComponent<Renderer>().material.color = Color.yellow;
        swatches[4].GetComponent<Renderer>().material.color = Color.green;
        swatches[5].GetComponent<Renderer>().material.color = Color.magenta;
        swatches[6].GetComponent<Renderer>().material.color = Color.grey;
        swatches[7].GetComponent<Renderer>().material.color = Color.cyan;
        swatches[8].GetComponent<Renderer>().material.color = new Color(1f, 0.5f, 0f);
        swatches[9].GetComponent<Renderer>().material.color = Color.black;

        ClearGlitter();

        // Setup default values for Final Scene
        AppModel.glitterEffectIsColour = true;
        AppModel.glitterEffectSelected = -1; // not found
        AppModel.glitterEffectColour = Color.white;
    }

    private void TapGesture_StateUpdated(GestureRecognizer gesture)
    {
        if (gesture.State == GestureRecognizerState.Ended)
        {
            Renderer renderer = GetComponent<Renderer>();

            if (renderer == null) { return; }

            // When objects overlap, colour swatches win over the arrow, and the arrow over glitter
            // swatches.
            GameObject swatch = Helpers.GetObjectTapped(swatches, gesture);
            if (swatch != null) // is colour swatch
            {
                AppModel.glitterEffectIsColour = true;
                AppModel.glitterEffectSelected = -1; // not applicable

                ClearGlitter();

                Color swatchColor = swatch.GetComponent<Renderer>().material.color;
                // Renderer.material gives this object its own material instance, so the tint does
                // not reach other objects sharing the material.
                renderer.material.color = swatchColor;

                AppModel.glitterEffectColour = swatchColor;
            }
            else if (Helpers.IsObjectTapped(arrow, gesture))
            {
                if (!IAPData.RemoveAdsPurchased)
                {
                    UnityEngine.Advertisements.Advertisement.Show();
                }
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            }
            else
            {
                // glitterSwatches[i] pairs with glitterEffects[i], so the two arrays must be in
                // the same order.
                for (int i = 0; i < glitterSwatches.Length; i++)
                {
                    if (Helpers.IsObjectTapped(glitterSwatches[i], gesture))
                    {
                        AppModel.glitterEffectIsColour = false;

                        ClearGlitter();
                        Helpers.SetVisible(glitterEffects[i], true);

                        // SlimePlay uses this index to make that effect the slime.
                        AppModel.glitterEffectSelected = i;
                        break;
                    }
                }
            }
        }
    }

    private void ClearGlitter()
    {
        foreach (GameObject effect in glitterEffects)
        {
            Helpers.SetVisible(effect, false);
        }
    }
}
