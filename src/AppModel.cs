using UnityEngine;

public class AppModel
{
    // The glitter or colour picked in the colour scene, for the play scene
    public static int glitterEffectSelected = -1;
    public static bool glitterEffectIsColour = true;
    public static Color glitterEffectColour = Color.white;
}
