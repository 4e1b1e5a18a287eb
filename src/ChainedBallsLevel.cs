/*
 * Treats balls as staged goals in order: each stage waits until balls[target] touches another ball
 * on two checks, then advances target and shows that stage's objective text, and finishing index 3
 * completes the level.
 */
using UnityEngine;

public class ChainedBallsLevel : MonoBehaviour
{
    public GameObject[] balls;
    bool isDone;
    /// <summary>
    /// Index of the ball the current stage watches; the level ends when it would reach 4, so balls
    /// needs at least four entries.
    /// </summary>
    int target;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("check", 2f, 1f);
    }

    void check()
    {
        if (balls[target].GetComponent<ballControl>().adjacentBalls.Count == 0) return;
        if (!isDone) { isDone = true; return; }

        if (++target == 4)
        {
            CancelInvoke("check");
            FindObjectOfType<gameControl>().levelCompleted();
        }
        else
        {
            // Cleared so the next ball also needs two passing checks before it counts.
            isDone = false;
            FindObjectOfType<gameControl>().objectives.text = levelsControl.getObjectives(target);
        }
        
        return;
    }
}
