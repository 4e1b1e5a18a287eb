/*
 * Core ball behaviour: on Start a ball attaches a type-specific component and grows in from zero
 * scale, then unblocks. Each physics step, an unblocked ball whose type is not 1 or -1 damps its
 * velocity and adds pairwise forces from every other unblocked ball in ballList, scaled by both
 * radii and the two types. Collision callbacks keep adjacentBalls up to date for the level
 * checkers, and shrink removes the ball through gameControl.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ballControl : MonoBehaviour
{
    static float velFraction = 0.95f;
    static float forceFactor = 500f;
    static float attractionFactor = 0.25f;
    static float animDelay = 0.01f;
    public static float animStep = 0.05f;

    /// <summary>
    /// Sign and magnitude pick the behaviour: ±1 and ±2 get colour changers, 3 a size changer, 4
    /// ballZnikacz and ±5 zombieBall; ±1 balls take no part in FixedUpdate.
    /// </summary>
    public int type;
    public float radius;
    public bool isTrapped;
    /// <summary>
    /// Starts true, so the ball neither moves under its own forces nor affects others until expand
    /// finishes.
    /// </summary>
    public bool isBlocked = true;

    /// <summary>
    /// Balls in contact right now, added on collision enter and removed on exit.
    /// </summary>
    public List<GameObject> adjacentBalls = new List<GameObject>();

    // Use this for initialization
    void Start()
    {
        setRadius();

        switch (type)
        {
            case -1:
                gameObject.AddComponent<ballColorChanger>();
                break;
            case 1:
                gameObject.AddComponent<ballColorChanger>();
                break;
            case 2:
                gameObject.AddComponent<ballColorChanger>();
                break;
            case -2:
                gameObject.AddComponent<ballColorChanger>();
                break;
            case 3:
                gameObject.AddComponent<ballSizeChanger>();
                break;
            case 4:
                gameObject.AddComponent<ballZnikacz>();
                break;
            
            case -5:
                gameObject.AddComponent<zombieBall>();
                break;
            case 5:
                gameObject.AddComponent<zombieBall>();
                break;
        }

        // setRadius has already run, so radius reflects the scale the ball had when Start began;
        // from zero, expand adds 0.05 per step, about ten steps, to reach 0.5.
        transform.localScale = Vector3.zero;
        StartCoroutine(expand());
    }

    IEnumerator expand()
    {
        transform.localScale += animStep * Vector3.one;
        yield return new WaitForSeconds(animDelay);

        if (transform.localScale.x < 0.5f)
        StartCoroutine(expand());
        else
        {
            // Waits ten more delays at full size before the ball joins the force calculations.
            yield return new WaitForSeconds(10 * animDelay);
            isBlocked = false;
        }
    }

    public void setRadius()
    {
        radius = 0.5f * GetComponent<Renderer>().bounds.size.x;
    }

    Vector2 myNorm(Vector2 v)
    {
        // Rounds each component to a whole number before dividing by the original length, e.g.
        // (0.6, 0.8) becomes (1, 1).
        return new Vector2(Mathf.Round(v.x), Mathf.Round(v.y) ) / v.magnitude;
    }

    void FixedUpdate()
    {
        if (Mathf.Abs(type) == 1)
            return;
        if (isBlocked)
            return;

        // Keeps 95% of the velocity each step as damping.
        GetComponent<Rigidbody2D>().velocity *= velFraction;

        Vector2 totalForce = Vector2.zero;

        foreach (GameObject ball in ballList.balls)
        {
            if (transform == ball.transform) continue;
            if (ball.GetComponent<ballControl>().isBlocked) continue;

            // Points from the other ball toward this one, so a positive magnitude pushes the balls
            // apart and a negative one pulls them together.
            Vector2 forceDir = (Vector2)transform.position - (Vector2)ball.transform.position;
            float distance = forceDir.magnitude;
            float otherRadius = ball.GetComponent<ballControl>().radius;

            // Pairs closer than half their summed radii are skipped, which also stops forceMag /
            // distance from growing without bound as the distance nears zero.
            if (distance < 0.5f * (radius + otherRadius))
            {
                continue;
            }
            float forceMag = forceFactor * radius * otherRadius;
            int otherType = ball.GetComponent<ballControl>().type;

            // A type -1 neighbour repels at a quarter of the strength, a different type attracts
            // at a quarter, and an equal type repels at full strength; e.g. two radii of 0.25 give
            // 500*0.0625 = 31.25, which a different type turns into -7.8125, rounding to -8 at
            // distance 1.
            if (otherType == -1)
            {
                forceMag *= attractionFactor;
            }
            else if (type != otherType)
            {
                forceMag *= -attractionFactor;
            }

            // The magnitude over distance is rounded to a whole number, so distant contributions
            // below 0.5 vanish.
            totalForce += forceDir.normalized * Mathf.Round(forceMag / distance);
        }

        // Added straight to velocity rather than through AddForce, so the Rigidbody's mass does
        // not scale it.
        GetComponent<Rigidbody2D>().velocity += totalForce * Time.fixedDeltaTime;
    }

    public void addForce(Vector2 force)
    {
        GetComponent<Rigidbody2D>().AddForce(force);
    }

    void OnCollisionEnter2D (Collision2D col)
    {
        // Only objects tagged "ball" count as contacts.
        if (col.gameObject.tag == "ball")
            adjacentBalls.Add(col.gameObject);
    }

    void OnCollisionExit2D (Collision2D col)
    {
        if (col.gameObject.tag == "ball")
            adjacentBalls.Remove(col.gameObject);
    }

    public IEnumerator shrink()
    {
        transform.localScale -= 2f * animStep * Vector3.one;
        yield return new WaitForSeconds(animDelay);

        // Each step removes 0.1 of scale; once it is below 0.1, gameControl.removeBall drops the
        // ball from ballList and destroys it.
        if (transform.localScale.x < 2f * animStep)
            FindObjectOfType<gameControl>().removeBall(this.gameObject);
        else
            StartCoroutine(shrink());
    }
}
