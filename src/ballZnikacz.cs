/*
 * Colours the ball brown and, on click, blocks its physics, bumps its scale up by one shrink step
 * and runs ballControl.shrink until the ball is removed.
 */
using UnityEngine;

public class ballZnikacz : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        gameObject.GetComponent<SpriteRenderer>().color = colors.brown;
    }

    void OnMouseDown()
    {
        GetComponent<ballControl>().isBlocked = true;
        // The bump equals the 0.1 that shrink removes on its first step.
        transform.localScale += 2f * ballControl.animStep * Vector3.one;
        StartCoroutine(GetComponent<ballControl>().shrink());
    }
}
