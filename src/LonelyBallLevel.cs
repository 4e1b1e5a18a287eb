/*
 * Completes the level when ball has no entries in adjacentBalls on two checks, polled each second
 * from two seconds after Start.
 */
using UnityEngine;

public class LonelyBallLevel : MonoBehaviour
{
    public GameObject ball;
    bool isDone;

	// Use this for initialization
	void Start ()
    {
        InvokeRepeating("check", 2f, 1f);
    }

    void check ()
    {
        if (ball.GetComponent<ballControl>().adjacentBalls.Count > 0) return;
        // The first empty check only sets isDone, which is never cleared.
        if (!isDone) { isDone = true; return; }

        CancelInvoke("check");
        FindObjectOfType<gameControl>().levelCompleted();
    }
}
