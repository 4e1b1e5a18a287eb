/*
 * Waits until greenBall has been destroyed and ball touches at least two balls, confirmed on two
 * once-a-second checks, then completes the level; Start also shifts the objectives text through
 * moveObjectives.
 */
using UnityEngine;

public class GreenGoneTwoContactsLevel : MonoBehaviour
{
    public GameObject ball;
    public GameObject greenBall;
    bool isDone;

    // Use this for initialization
    void Start ()
    {
        InvokeRepeating("check", 2f, 1f);
        FindObjectOfType<gameControl>().moveObjectives();
    }

    void check ()
    {
        // A destroyed Unity object tests as false, so this check passes only once greenBall is
        // gone.
        if (greenBall) return;
        if (ball.GetComponent<ballControl>().adjacentBalls.Count < 2) return;
        if (!isDone) { isDone = true; return; }

        CancelInvoke("check");
        FindObjectOfType<gameControl>().levelCompleted();
    }
}
