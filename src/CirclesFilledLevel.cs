/*
 * Polls once a second, after two seconds, until every circle in circles is occupied, then
 * completes the level on the next check that again finds them all filled.
 */
using UnityEngine;

public class CirclesFilledLevel : MonoBehaviour
{
    public GameObject[] circles;
    bool isDone;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("check", 2f, 1f);
    }

    void check()
    {
        foreach (GameObject circle in circles)
        if (!circle.GetComponent<circleLetIn>().isOccupied) return;

        // isDone is set by the first full check and never reset.
        if (!isDone) { isDone = true; return; }

        CancelInvoke("check");
        FindObjectOfType<gameControl>().levelCompleted();

        return;
    }
}
