/*
 * Polls every second, starting two seconds after Start, for each listed ball having at least one
 * ball in adjacentBalls, and completes the level on the second check where all of them do.
 */
using UnityEngine;

public class AllBallsConnectedLevel : MonoBehaviour
{
    public GameObject[] balls;
    bool isDone;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("check", 2f, 1f);
    }

    void check()
    {
        foreach (GameObject ball in balls)
        if (ball.GetComponent<ballControl>().adjacentBalls.Count == 0) return;

        // isDone is never cleared, so the two passing checks need not be consecutive; the first
        // one only arms it.
        if (!isDone) { isDone = true; return; }

        CancelInvoke("check");
        FindObjectOfType<gameControl>().levelCompleted();

        return;
    }
}
