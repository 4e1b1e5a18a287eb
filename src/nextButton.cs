/*
 * Tints its sprite black, places itself near the bottom-right of the view and advances to the next
 * level when clicked.
 */
using UnityEngine;

public class nextButton : MonoBehaviour
{
	void Start()
	{
		GetComponent< SpriteRenderer >().color = colors.black;
		transform.localPosition = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 0)) + new Vector3 (-0.5f, 0.5f, 10f);
	}

	void OnMouseDown()
	{
		levelsControl.nextLevel();
	}
}
