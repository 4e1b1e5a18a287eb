/*
 * A target hole that scans ballList each frame: a ball fully inside marks it occupied, records the
 * ball's type, sets the ball's isTrapped and flashes the hole, while balls overlapping its edge
 * are nudged toward its centre. refresh, called by gameControl after a ball is removed, frees the
 * hole when no ball lies inside, fading it back and clearing occupancy after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class circleLetIn : MonoBehaviour
{
    static float animDelay = 0.05f;
    static float animStep = 0.1f;
    /// <summary>
    /// Negative, so subtracting it widens both distance thresholds by 0.05.
    /// </summary>
    static float epsilon = -0.05f;
    static float forceFactor = 0.25f;

    float radius;
    public bool isOccupied;
    public int occupantType; 

    Color color;
    /// <summary>
    /// Counts alpha reversals, so a flash plays a bounded number of times.
    /// </summary>
    int flashCount;

    // Use this for initialization
    void Start ()
    {
        color = colors.black;
        color.a = 0.5f;
        GetComponent<SpriteRenderer>().color = color;

        radius = 0.5f * GetComponent<Renderer>().bounds.size.x;
    }

    /// <summary>
    /// Alpha rises by 0.1 per step from about 0.5 to 1, then the two coroutines alternate while
    /// flashCount is below 2: from 0 this plays up, down, up and stops at full alpha.
    /// </summary>
    IEnumerator lightUp()
    {
        color.a += animStep;
        GetComponent<SpriteRenderer>().color = color;
        yield return new WaitForSeconds(animDelay);

        if (color.a < 1f)
            StartCoroutine(lightUp());
        else
            if (flashCount++ < 2)
            StartCoroutine(lightDown());
    }

    IEnumerator lightDown()
    {
        color.a -= animStep;
        GetComponent<SpriteRenderer>().color = color;
        yield return new WaitForSeconds(animDelay);

        if (color.a > 0.5f)
            StartCoroutine(lightDown());
        else
            if (flashCount++ < 2)
                StartCoroutine(lightUp());
    }

    // Update is called once per frame
    void Update()
    {
        if (isOccupied) return;

        foreach (GameObject ball in ballList.balls)
        {
            float distance = (transform.position - ball.transform.position).magnitude;
            float otherRadius = ball.GetComponent<ballControl>().radius;

            // E.g. with a hole radius of 0.5 and a ball radius of 0.25, the ball is captured when
            // the centres are closer than 0.3 and pulled inward while they are closer than 0.8.
            if (distance < radius - otherRadius - epsilon) // ball occupied the hole
            {
                // Moves the hole to layer 0 while occupied; waitForFree restores layer 8.
                gameObject.layer = 0;
                isOccupied = true;
                occupantType = ball.GetComponent<ballControl>().type;

                ball.GetComponent<ballControl>().isTrapped = true;

                StartCoroutine(lightUp());

                // At most one ball is captured, and balls later in the list get no pull that
                // frame.
                return;
            }
            else if (distance < radius + otherRadius - epsilon) // ball is close to the hole
            {
                Vector2 forceDir = (Vector2)transform.position - (Vector2)ball.transform.position;
                // Adds 0.25 units of velocity per frame toward the centre, so the pull depends on
                // the frame rate.
                ball.GetComponent<Rigidbody2D>().velocity += forceDir.normalized * forceFactor;
            }            
        }
    }

    public void refresh()
    {
        foreach (GameObject ball in ballList.balls)
        {
            float distance = (transform.position - ball.transform.position).magnitude;
            float otherRadius = ball.GetComponent<ballControl>().radius;

            // Any ball still inside keeps the hole as it is.
            if (distance < radius - otherRadius - epsilon) return;
        }

        if (isOccupied)
        {
            flashCount = 0;
            // Stops any flash in progress; with flashCount at 0 the fade plays down, up, down and
            // ends at half alpha.
            StopAllCoroutines();
            StartCoroutine(lightDown());
            StartCoroutine(waitForFree());
        }
    }

    IEnumerator waitForFree()
    {
        // 1.5 / 0.1 * 0.05 gives 0.75 seconds before the hole counts as free.
        yield return new WaitForSeconds(1.5f / animStep * animDelay);
        gameObject.layer = 8;
        isOccupied = false;
        occupantType = 0;
    }
}
