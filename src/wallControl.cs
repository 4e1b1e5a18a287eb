/*
 * Turns a wall a quarter turn when clicked, 6 degrees every animDelay for 15 steps, and reports
 * whether its current rotation counts as vertical.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class wallControl : MonoBehaviour
{

    static float animDelay = 0.01f;
    static float epsilon = 0.1f;
    int rotCounter;

    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<SpriteRenderer>().color = colors.black;
    }

    void OnMouseDown()
    {
        // rotCounter is nonzero only while a turn is running, so clicks during the animation are
        // ignored.
        if (rotCounter > 0) return;
        StartCoroutine(rotateMe());
    }

    IEnumerator rotateMe()
    {
        transform.Rotate(0, 0, 6);
        rotCounter++;
        yield return new WaitForSeconds(animDelay);
        if (rotCounter < 15) StartCoroutine(rotateMe());
        else
        {
            rotCounter = 0;
            yield return new WaitForSeconds(animDelay);
        }
    }

    bool isClose(float x, float y)
    {
        return Mathf.Abs(x - y) < epsilon;
    }

    public bool isVertical()
    {
        // rotation.z is the quaternion component sin(angle/2), not an angle: near 0 at 0°, near 1
        // at 180°, and about 0.71 at 90° or 270°.
        float z = Mathf.Abs(transform.rotation.z);
        if (isClose(z, 0f) || isClose(z, 1f)) return true;
        else return false;
    }
}
