/*
 * Tints the sprite and places the button half a unit in from the view's bottom-left corner; a
 * click resets currentLevel to 0 and loads scene 0.
 */
using UnityEngine;

public class backButton : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        GetComponent<SpriteRenderer>().color = colors.black;
        
        transform.localPosition = Camera.main.ViewportToWorldPoint(Vector3.zero) + new Vector3(0.5f, 0.5f, 10f);
	}

    private void OnMouseDown()
    {
        levelsControl.currentLevel = 0;
        Application.LoadLevel(0);
    }
}
