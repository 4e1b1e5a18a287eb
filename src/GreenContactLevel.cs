/*
 * Completes the level when every ball in balls lists greenBall among its adjacentBalls on two
 * checks, polling once a second from two seconds after Start.
 */
using UnityEngine;

public class GreenContactLevel : MonoBehaviour
{
    public GameObject[] balls;
    public GameObject greenBall;
    bool isDone;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("check", 2f, 1f);
    }

    void check()
    {
        foreach (GameObject ball in balls)
        {
            bool found = false;
            // Matching is by transform, so only the greenBall object itself counts, not any other
            // ball.
            foreach (GameObject b in ball.GetComponent<ballControl>().adjacentBalls)
            if (b.transform == greenBall.transform) { found = true; break; }
            if (!found) return;
        }

        // The first full success only arms isDone.
        if (!isDone) { isDone = true; return; }

        CancelInvoke("check");
        FindObjectOfType<gameControl>().levelCompleted();

        return;
    }
}
