using UnityEngine;
using System.Collections;

public class ballColorChanger : MonoBehaviour
{
    GameObject clone;
    Color cloneColor;
    static float animDelay = 0.01f;
    static float animStep = 0.1f;

    // Use this for initialization
    void Start()
    {
        // Types 1 and -1 are kinematic, so forces and collisions never move them; they only push
        // on other balls.
        if (Mathf.Abs(GetComponent<ballControl>().type) == 1)
        { 
            gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
        }

        setupClone();
        setColor();
    }

    /// <summary>
    /// A child overlay sorted above the ball; it starts at zero scale and grows during a tap to
    /// show the flip.
    /// </summary>
    void setupClone()
    {
        clone = new GameObject();
        clone.AddComponent<SpriteRenderer>();
        clone.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("charge_sprite");
        
        clone.transform.parent = this.transform;
        clone.transform.localScale = Vector3.zero;
        clone.transform.localPosition = Vector3.zero;
        clone.GetComponent<Renderer>().sortingOrder = 1;
    }

    void setColor ()
    {
        switch (GetComponent<ballControl>().type)
        {
            case 1:
                gameObject.GetComponent<SpriteRenderer>().color = colors.black;
                cloneColor = colors.gray;
                break;

            case -1:
                gameObject.GetComponent<SpriteRenderer>().color = colors.gray;
                cloneColor = colors.black;
                break;

            case 2:
                gameObject.GetComponent<SpriteRenderer>().color = colors.red;
                cloneColor =  colors.orange;
                break;

            case -2:
                gameObject.GetComponent<SpriteRenderer>().color = colors.orange;
                cloneColor = colors.red;
                break;

            case -5:
                gameObject.GetComponent<SpriteRenderer>().color =  colors.pink;
                cloneColor =  colors.violet;
                break;

            case 5:
                gameObject.GetComponent<SpriteRenderer>().color =  colors.violet;
                cloneColor =  colors.pink;
                break;
        }
        // The overlay always starts fully transparent, and each animation step raises its alpha.
        cloneColor.a = 0f;
    }

    void OnMouseDown()
    {
        StartCoroutine(changeColor());
    }

    /// <summary>
    /// Stops the animation chain first so no step touches the overlay after it is destroyed.
    /// </summary>
    void OnDestroy ()
    {
        StopAllCoroutines();
        Destroy(clone);
    }

    /// <summary>
    /// Each step adds 0.1 to scale and alpha; after about 10 steps (0.01 s apart) scale passes 1,
    /// the charge sign flips and the overlay resets. Each tap starts its own chain, so rapid taps
    /// run in parallel.
    /// </summary>
    IEnumerator changeColor ()
    {
        clone.transform.localScale += animStep * Vector3.one;
        cloneColor.a += animStep;
        clone.GetComponent<SpriteRenderer>().color = cloneColor;
        yield return new WaitForSeconds(animDelay);

        if (clone.transform.localScale.x > 1f)
        {
            GetComponent<ballControl>().type *= -1;
            clone.transform.localScale = Vector3.zero;
            setColor();
        }
        else
            StartCoroutine(changeColor());
    }
}
