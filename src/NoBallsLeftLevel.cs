/*
 * Completes the level once the shared ballList holds no balls on two of the once-a-second checks
 * that start two seconds after Start.
 */
using UnityEngine;

public class NoBallsLeftLevel : MonoBehaviour
{
    bool isDone;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("check", 2f, 1f);
    }

    void check()
    {
        if (ballList.balls.Count > 0) return;

        // The first empty count only arms isDone.
        if (!isDone) { isDone = true; return; }

        CancelInvoke("check");
        FindObjectOfType<gameControl>().levelCompleted();
    }
}
