/*
 * Opens url when this object's collider gets a mouse press.
 */
using UnityEngine;

public class OtherGames : MonoBehaviour
{
    public string url = string.Empty;

    void OnMouseDown()
    {
        Application.OpenURL(url);
    }
}
