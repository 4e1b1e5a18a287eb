/*
 * Completes the level once ballList holds two balls or fewer on two separate once-a-second checks,
 * starting two seconds after Start.
 */
using UnityEngine;

public class ThreeBallsRemainingLevel : MonoBehaviour
{
    bool isDone;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("check", 2f, 1f);
    }

    void check()
    {
        // A count of 3 returns here; only two or fewer balls pass.
        if (ballList.balls.Count > 2) return;

        if (!isDone) { isDone = true; return; }

        CancelInvoke("check");
        FindObjectOfType<gameControl>().levelCompleted();
    }
}
