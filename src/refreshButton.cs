/*
 * Tints its sprite black, sits at the view's bottom-right corner and reloads the current level
 * scene on click.
 */
using UnityEngine;

public class refreshButton : MonoBehaviour
{
	void Start()
	{
		GetComponent< SpriteRenderer >().color = colors.black;
		transform.localPosition = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 0)) + new Vector3 (-0.5f, 0.5f, 10f);
	}
	
	void OnMouseDown()
	{
		Application.LoadLevel(levelsControl.currentLevel);
	}
}
