/*
 * Completes the level when each listed ball has centralBall among its adjacentBalls on two checks,
 * polled every second from two seconds after Start.
 */
using UnityEngine;

public class CentralBallContactLevel : MonoBehaviour
{
    public GameObject[] balls;
    public GameObject centralBall;
    bool isDone;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("check", 2f, 1f);
    }

    void check()
    {
        foreach (GameObject ball in balls) { 
            bool found = false;
            // Balls are matched through their transforms; a ball with an empty adjacentBalls list
            // leaves found false and ends the check.
            foreach (GameObject b in ball.GetComponent<ballControl>().adjacentBalls) 
            if (b.transform == centralBall.transform) { found = true; break; }
            if (!found) return;
        }

        // The first passing check only sets isDone, which is never cleared.
        if (!isDone) { isDone = true; return; }

        CancelInvoke("check");
        FindObjectOfType<gameControl>().levelCompleted();

        return;
    }
}
