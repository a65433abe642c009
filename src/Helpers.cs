/*
 * Static helpers for the scene scripts: visibility switches only the Renderer, and hit tests map a
 * gesture's start point to world space and check it against the renderer bounds.
 */
using UnityEngine;

public class Helpers
{
    public static bool FirstScene = true;


    public static void SetVisible(GameObject gameObject, bool visible)
    {
        gameObject.GetComponent<Renderer>().enabled = visible;
    }

    public static bool IsObjectTapped(GameObject gameObject, DigitalRubyShared.GestureRecognizer gesture)
    {
        Renderer renderer = gameObject.GetComponent<Renderer>();

        if (renderer == null) { return false; }

        try
        {
            // A start coordinate of zero or less on either axis, a missing renderer or any
            // exception counts as a miss.
            if (gesture.StartFocusX > 0 && gesture.StartFocusY > 0)
            {
                Bounds bounds = renderer.bounds;
                Vector3 worldMousePos = Camera.main.ScreenToWorldPoint(new Vector3(gesture.StartFocusX, gesture.StartFocusY, Camera.main.transform.position.z));
                // Depth is set to the bounds centre so Contains compares x and y only.
                worldMousePos.z = bounds.center.z;

                return bounds.Contains(worldMousePos);
            }
            else
            {
                return false;
            }
        }
        catch (System.Exception)
        {
            return false;
        }
    }

    public static GameObject GetObjectTapped(GameObject[] gameObjects, DigitalRubyShared.GestureRecognizer gesture)
    {
        // The first hit in array order wins.
        foreach (GameObject gameObject in gameObjects)
        {
            if (IsObjectTapped(gameObject, gesture))
            {
                return gameObject;
            }
        }
        return null;
    }

}
