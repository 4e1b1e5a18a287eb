/*
 * Finishes the level once the one ball has touched another ball on two of the once-a-second checks
 * that begin two seconds after Start.
 */
using UnityEngine;

public class ConnectedBallLevel : MonoBehaviour
{
    public GameObject ball;
    bool isDone;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("check", 2f, 1f);
    }

    void check()
    {
        if (ball.GetComponent<ballControl>().adjacentBalls.Count == 0) return;
        // Only the second passing check completes the level; the first sets isDone.
        if (!isDone) { isDone = true; return; }

        CancelInvoke("check");
        FindObjectOfType<gameControl>().levelCompleted();
    }
}
