/*
 * A clickable tile coloured by its type; a click sweeps an overlay sprite of the paired colour
 * upward, and when the overlay's height scale passes 1, the type switches between 2 and -2 or
 * between 3 and 4, the overlay collapses and the colours update.
 */
using UnityEngine;
using System.Collections;

public class field : MonoBehaviour
{
    /// <summary>
    /// Only 2, -2, 3 and 4 are handled; other values keep the sprite's colour, leave overlayColor
    /// at its default and never switch.
    /// </summary>
    public int type;
    static float animDelay = 0.01f;
    static float animStep = 0.1f;

    GameObject overlay;
    Color overlayColor;

    // Use this for initialization
    void Start()
    {
        setupOverlay();
        setColor();
    }

    void setupOverlay()
    {
        overlay = new GameObject();
        overlay.AddComponent<SpriteRenderer>();
        overlay.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("field");

        overlay.transform.parent = this.transform;
        // Full width and zero height, so the animation grows only the height.
        overlay.transform.localScale = new Vector3(1f, 0f, 1f);
        overlay.transform.localPosition = Vector3.zero;
        overlay.GetComponent<Renderer>().sortingOrder = 1;
    }

    void setColor()
    {
        // Palette colours carry alpha 1, so the overlay is drawn opaque while it grows.
        switch (type)
        {
            case 2:
                gameObject.GetComponent<SpriteRenderer>().color = colors.red;
                overlayColor = colors.orange;
                break;

            case -2:
                gameObject.GetComponent<SpriteRenderer>().color = colors.orange;
                overlayColor = colors.red;
                break;

            case 3:
                gameObject.GetComponent<SpriteRenderer>().color = colors.green;
                overlayColor = colors.brown;
                break;

            case 4:
                gameObject.GetComponent<SpriteRenderer>().color =  colors.brown;
                overlayColor = colors.green;
                break;
        }
    }

    void OnMouseDown()
    {
        StartCoroutine(changeColor());
    }

    IEnumerator changeColor()
    {
        // Each step adds 0.1 to the height, so about ten steps of at least 0.01 s pass before the
        // switch.
        overlay.transform.localScale += animStep * Vector3.up;
        overlayColor.a += animStep;
        overlay.GetComponent<SpriteRenderer>().color = overlayColor;
        yield return new WaitForSeconds(animDelay);

        if (overlay.transform.localScale.y > 1f)
        {
            if (type == 2 || type == -2)
                type *= -1;
            else if (type == 3)
                type = 4;
            else if (type == 4)
                type = 3;
            // Collapsed again so the next click restarts the sweep from zero height.
            overlay.transform.localScale = new Vector3(1f, 0f, 1f);
            setColor();
        }
        else
            StartCoroutine(changeColor());
    }
}
