/*
 * Completes the level when ball still exists and touches another ball on two checks, polling once
 * a second after two seconds; Start also repositions the objectives text.
 */
using UnityEngine;

public class SingleBallRemainingLevel : MonoBehaviour
{
    public GameObject ball;
    bool isDone;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("check", 2f, 1f);
        FindObjectOfType<gameControl>().moveObjectives();
    }

    void check()
    {
        // If ball has been destroyed, the check stops here, before GetComponent would be called on
        // it.
        if (!ball) return;
        if (ball.GetComponent<ballControl>().adjacentBalls.Count == 0) return;
        if (!isDone) { isDone = true; return; }

        CancelInvoke("check");
        FindObjectOfType<gameControl>().levelCompleted();
    }
}
