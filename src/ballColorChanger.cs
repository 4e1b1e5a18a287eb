/*
 * Gives a ball its colour pair by type and, on click, grows a tinted overlay sprite over the ball;
 * when the overlay passes full size, the ball's type flips sign and the two colours swap. Balls of
 * type 1 and -1 are made kinematic, and ballControl skips its FixedUpdate forces for them. The
 * overlay is a child object created in Start and destroyed with this component.
 */
using UnityEngine;
using System.Collections;

public class ballColorChanger : MonoBehaviour
{
    /// <summary>
    /// Child sprite that grows from zero scale over the ball during a colour change.
    /// </summary>
    GameObject overlay;
    /// <summary>
    /// The other colour of the pair; its alpha starts at 0 and rises with the overlay's scale.
    /// </summary>
    Color overlayColor;
    static float animDelay = 0.01f;
    static float animStep = 0.1f;

    // Use this for initialization
    void Start()
    {
        // Types 1 and -1 become kinematic, so forces and collisions do not push them.
        if (Mathf.Abs(GetComponent<ballControl>().type) == 1)
        { 
            gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
        }

        setupOverlay();
        setColor();
    }

    void setupOverlay()
    {
        overlay = new GameObject();
        overlay.AddComponent<SpriteRenderer>();
        overlay.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("charge_sprite");
        
        overlay.transform.parent = this.transform;
        overlay.transform.localScale = Vector3.zero;
        overlay.transform.localPosition = Vector3.zero;
        // Sorting order 1 draws the overlay above sprites left at the default order 0.
        overlay.GetComponent<Renderer>().sortingOrder = 1;
    }

    void setColor ()
    {
        switch (GetComponent<ballControl>().type)
        {
            case 1:
                gameObject.GetComponent<SpriteRenderer>().color = colors.black;
                overlayColor = colors.gray;
                break;

            case -1:
                gameObject.GetComponent<SpriteRenderer>().color = colors.gray;
                overlayColor = colors.black;
                break;

            case 2:
                gameObject.GetComponent<SpriteRenderer>().color = colors.red;
                overlayColor =  colors.orange;
                break;

            case -2:
                gameObject.GetComponent<SpriteRenderer>().color = colors.orange;
                overlayColor = colors.red;
                break;

            case -5:
                gameObject.GetComponent<SpriteRenderer>().color =  colors.pink;
                overlayColor =  colors.violet;
                break;

            case 5:
                gameObject.GetComponent<SpriteRenderer>().color =  colors.violet;
                overlayColor =  colors.pink;
                break;
        }
        // Alpha is reset so each change fades the overlay in from transparent; types outside the
        // six cases keep their previous colours.
        overlayColor.a = 0f;
    }

    void OnMouseDown()
    {
        StartCoroutine(changeColor());
    }

    void OnDestroy ()
    {
        // Ends a colour change in progress before its overlay object is destroyed.
        StopAllCoroutines();
        Destroy(overlay);
    }

    IEnumerator changeColor ()
    {
        // Each step adds 0.1 to scale and alpha, so about ten steps of at least 0.01 s pass before
        // the scale exceeds 1 and the type flips, e.g. type 2 becomes -2 and the ball turns from
        // red to orange.
        overlay.transform.localScale += animStep * Vector3.one;
        overlayColor.a += animStep;
        overlay.GetComponent<SpriteRenderer>().color = overlayColor;
        yield return new WaitForSeconds(animDelay);

        if (overlay.transform.localScale.x > 1f)
        {
            // Resetting the overlay to zero scale, with setColor zeroing its alpha, leaves it
            // invisible until the next click.
            GetComponent<ballControl>().type *= -1;
            overlay.transform.localScale = Vector3.zero;
            setColor();
        }
        else
            StartCoroutine(changeColor());
    }
}
