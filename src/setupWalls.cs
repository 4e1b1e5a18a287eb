/*
 * Moves the four walls to just outside the camera view, centred on each edge, so the enclosed area
 * follows the screen size.
 */
using UnityEngine;

public class setupWalls : MonoBehaviour
{
	public GameObject leftWall;
	public GameObject rightWall;
	public GameObject topWall;
	public GameObject bottomWall;

	void Start()
	{
		// Each wall is offset half a unit outward from its edge midpoint.
		leftWall.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 0.5f, 0)) 
			- new Vector3 (0.5f, 0f, 0f);
		rightWall.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1, 0.5f, 0)) 
			+ new Vector3 (0.5f, 0f, 0f);
		topWall.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 1f, 0)) 
			+ new Vector3 (0f, 0.5f, 0f);
		bottomWall.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0f, 0)) 
			- new Vector3 (0f, 0.5f, 0f);


	}
}
