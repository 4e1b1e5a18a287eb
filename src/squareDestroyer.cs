/*
 * Captures balls in a square: each frame every ball in ballList.balls is measured against the
 * square's centre, overlapping balls are pulled inward, and a ball lying fully inside a free
 * square is captured. On capture some ball types are shrunk, the ball's removal through
 * gameControl is scheduled, and close animates the two hidder objects shut before chaining into
 * open. isOccupied is set on capture and cleared only at the end of open, so the square takes one
 * ball per close/open cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class squareDestroyer : MonoBehaviour
{
    public GameObject hidderUp;
    public GameObject hidderDown;
    static float forceFactor = 0.25f;
    /// <summary>
    /// Negative, so subtracting it loosens the capture test: with halfSize 0.5 and r 0.2 a ball
    /// counts as inside when within 0.35 of the centre on both axes.
    /// </summary>
    static float epsilon = -0.05f;

    private float animDelay = 0.01f, animStep = 0.075f;

    float halfSize;
    bool isOccupied;

    // Start is called before the first frame update
    void Start()
    {
        SpriteRenderer[] children = GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer child in children)
        {
            child.color = colors.black;
        }
        // Half the square's width. The target point used in Update is offset by
        // (+halfSize, -halfSize) from the transform position.
        halfSize = 0.5f * GetComponent<Renderer>().bounds.size.x;
    }

    IEnumerator close()
    {
        hidderUp.transform.localScale += new Vector3(0, animStep, 0);
        hidderDown.transform.localScale -= new Vector3(0, animStep, 0);
        yield return new WaitForSeconds(animDelay);
        // Each step starts a fresh coroutine instead of looping; from a scale of 0, seven steps of
        // 0.075 pass 0.5, then after ten times animDelay the square opens.
        if (hidderUp.transform.localScale.y < 0.5f) StartCoroutine(close());
        else
        {
            yield return new WaitForSeconds(10*animDelay);
            StartCoroutine(open());
        }
    }

    IEnumerator open()
    {
        hidderUp.transform.localScale -= new Vector3(0, animStep, 0);
        hidderDown.transform.localScale += new Vector3(0, animStep, 0);
        yield return new WaitForSeconds(animDelay);
        // Ends once hidderUp is at or below zero scale, and only then is the square free to
        // capture again.
        if (hidderUp.transform.localScale.y > 0) StartCoroutine(open());
        else
        {
            yield return new WaitForSeconds(animDelay);
            isOccupied = false;
        }
    }

    IEnumerator removeBall(GameObject ball)
    {
        // 0.5 / 0.075 * 0.01 is about 0.067 s, the time close needs to step hidderUp up to 0.5 if
        // each wait lasts exactly animDelay.
        yield return new WaitForSeconds(0.5f / animStep * animDelay);
        FindObjectOfType<gameControl>().removeBall(ball);
    }

    // Update is called once per frame
    void Update()
    {
        foreach (GameObject ball in ballList.balls)
        {
            float r = ball.GetComponent<ballControl>().radius;
            float deltaX = Mathf.Abs(transform.position.x + halfSize - ball.transform.position.x);
            float deltaY = Mathf.Abs(transform.position.y - halfSize - ball.transform.position.y);
            if (!isOccupied
                && deltaX < halfSize - r - epsilon
                && deltaY < halfSize - r - epsilon)
            {
                ball.GetComponent<Renderer>().sortingOrder = -2;
                // A type 3 ball is expected to carry a ballSizeChanger already; a type 5 or -5
                // ball gets one added first; other types keep their size.
                if (ball.GetComponent<ballControl>().type == 3) ball.GetComponent<ballSizeChanger>().setSmall();
                else if (Mathf.Abs(ball.GetComponent<ballControl>().type) == 5)
                {
                    ball.AddComponent<ballSizeChanger>();
                    ball.GetComponent<ballSizeChanger>().setSmall();
                }
                StartCoroutine(removeBall(ball));
                StartCoroutine(close());
                isOccupied = true;
            }
            else if (deltaX < halfSize + r && deltaY < halfSize + r)
            {
                Vector2 force = transform.position - ball.transform.position;
                force += new Vector2(halfSize, -halfSize);
                ball.GetComponent<Rigidbody2D>().velocity += force.normalized * forceFactor;
            }
        }
    }
}
