/*
 * Toggles a ball between a big and a small size on click: it overshoots the starting scale, steps
 * toward the other size while updating ballControl's radius, then snaps to exactly 1 or 0.5 and
 * accepts clicks again.
 */
using UnityEngine;
using System.Collections;

public class ballSizeChanger : MonoBehaviour
{
    static float animDelay = 0.01f;
    static float animStep = 0.1f;

    /// <summary>
    /// True means the resting scale is 1 and false means 0.5; changeSize flips it as the animation
    /// starts.
    /// </summary>
    public bool isBig;
    /// <summary>
    /// Set on click and cleared by setSize, so clicks during an animation are ignored.
    /// </summary>
    bool isBlocked;

    // Use this for initialization
    void Start()
    {
        // Only type 3 is coloured green here.
        if (gameObject.GetComponent<ballControl>().type == 3)
            gameObject.GetComponent<SpriteRenderer>().color = colors.green;     
    }

    /// <summary>
    /// Sets the small resting size without animating and also re-enables clicks.
    /// </summary>
    public void setSmall()
    {
        isBig = false;
        setSize();
    }

    void setSize()
    {     
        if (isBig)
            transform.localScale = 1f * Vector3.one; else 
            transform.localScale = 0.5f * Vector3.one;

        GetComponent<ballControl>().setRadius();

        isBlocked = false;
    }

    void OnMouseDown()
    {
        if (isBlocked) return;
        
        isBlocked = true;
        changeSize();
    }

    void changeSize()
    {
        if (isBig)
        {
            // Shrinking starts from 1.2 and steps by 0.1 until below 0.3, then snaps to 0.5;
            // growing starts from 0.3 and steps until above 1.2, then snaps to 1, about ten steps
            // either way.
            transform.localScale = 1.2f * Vector3.one;
            StartCoroutine(shrink());
        }
        else
        {
            transform.localScale = 0.3f * Vector3.one;
            StartCoroutine(expand());
        }
        isBig = !isBig;
    }

    IEnumerator expand()
    {
        transform.localScale += animStep * Vector3.one;
        // The radius follows the scale each step, so ballControl's overlap test and force strength
        // track the animation.
        GetComponent<ballControl>().setRadius();
        yield return new WaitForSeconds(animDelay);

        if (transform.localScale.x > 1.2f)
            setSize();
        else
            StartCoroutine(expand());
    }

    IEnumerator shrink()
    {
        transform.localScale -= animStep * Vector3.one;
        GetComponent<ballControl>().setRadius();
        yield return new WaitForSeconds(animDelay);

        if (transform.localScale.x < 0.3f)
            setSize();
        else
            StartCoroutine(shrink());
    }
}
