/*
 * Completes the level once ballList holds at most one ball on two of the once-a-second checks that
 * begin two seconds after Start.
 */
using UnityEngine;

public class TwoBallsRemainingLevel : MonoBehaviour
{
    bool isDone;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("check", 2f, 1f);
    }

    void check()
    {
        // A count of 2 returns here; only 1 or 0 passes.
        if (ballList.balls.Count > 1) return;

        if (!isDone) { isDone = true; return; }

        CancelInvoke("check");
        FindObjectOfType<gameControl>().levelCompleted();
    }
}
