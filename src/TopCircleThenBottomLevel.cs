/*
 * Runs a two-stage goal: first topCircle must be occupied, which advances target and shows the
 * next objective text; then every circle in bottomCircles must be occupied on two checks before
 * the level completes.
 */
using UnityEngine;

public class TopCircleThenBottomLevel : MonoBehaviour
{
    public GameObject topCircle;
    public GameObject[] bottomCircles;
    bool isDone;
    /// <summary>
    /// Holds 0 while waiting for topCircle and 1 afterwards; it never goes higher.
    /// </summary>
    int target;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("check", 2f, 1f);
    }

    void check()
    {
        if (target == 0)
        {
            if (topCircle.GetComponent<circleLetIn>().isOccupied) { target++; FindObjectOfType<gameControl>().objectives.text = levelsControl.getObjectives(target); } else return;      
        }

        // Once target is 1, the top circle is not looked at again, so freeing it later does not
        // undo the first stage.
        foreach (GameObject circle in bottomCircles)
            if (!circle.GetComponent<circleLetIn>().isOccupied) return;

        if (!isDone) { isDone = true; return; }

        CancelInvoke("check");
        FindObjectOfType<gameControl>().levelCompleted();

        return;
    }
}
