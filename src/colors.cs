/*
 * Shared palette of fixed opaque colours, each channel given as a 0–255 value divided by 255, used
 * for the background, text, balls, holes and fields.
 */
using UnityEngine;

public static class colors
{
    /// <summary>
    /// gameControl assigns white to the camera background.
    /// </summary>
    public static Color white = new Color(240f/255f, 236f/255f, 210f/255f, 1f);
    public static Color black = new Color(44f/255f, 50f/255f, 61f/255f, 1f);
    public static Color gray = new Color(81f/255f, 110f/255f, 128f/255f, 1f);
    public static Color red = new Color(218f/255f, 31f/255f, 47f/255f, 1f);
    public static Color orange = new Color( 242f/255f, 97f/255f, 1f/255f, 1f);
    public static Color green = new Color(24f/255f, 110f/255f, 97f/255f, 1f);
    public static Color brown = new Color(142f/255f, 58f/255f, 30f/255f, 1f);
    /// <summary>
    /// Color is a struct, so code that copies a field and changes its alpha, as circleLetIn and
    /// field do, leaves the palette unchanged.
    /// </summary>
    public static Color pink = new Color(1f, 71f/255f, 153f/255f, 1f);
    public static Color violet = new Color(136f/255f, 78f/255f, 128f/255f, 1f);
}
