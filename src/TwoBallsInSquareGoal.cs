/*
 * Completes the level when every verticalWalls entry reports vertical, every horizontalWalls entry
 * does not, and exactly two balls of equal type lie inside the square, on two checks.
 */
using UnityEngine;
using System.Collections.Generic;

public class TwoBallsInSquareGoal : MonoBehaviour
{
	public GameObject[] verticalWalls;
	public GameObject[] horizontalWalls;
	private bool isDone = false; 
	

	void Start()
	{
		InvokeRepeating ("check", 2, 1);
	}
	
	/// <summary>
	/// Inside means both coordinates are within 1.25 of the origin; a ball at (1.2, -1.25) counts,
	/// and one at (1.3, 0) does not.
	/// </summary>
	private bool isInside(GameObject ball)
	{
		if (Mathf.Abs (ball.transform.position.x) > 1.25f)
			return false;
		
		if (Mathf.Abs (ball.transform.position.y) > 1.25f)
			return false;
		
		return true;
	}

	private void check()
	{
		foreach (GameObject w in verticalWalls)
		{
			if (!w.GetComponent<wallControl>().isVertical())
				return;
		}

		foreach (GameObject w in horizontalWalls)
		{
			if (w.GetComponent<wallControl>().isVertical())
				return;
		}

		List<GameObject> ballsInside = new List<GameObject> ();
		foreach (GameObject b in ballList.balls)
		{
			if (isInside(b))
				ballsInside.Add(b);
		}

		// Three balls inside fail even if two of them match.
		if (ballsInside.Count != 2)
			return;

		if (ballsInside[0].GetComponent<ballControl>().type != 
		    ballsInside[1].GetComponent<ballControl>().type)
			return;

		if (!isDone)
		{
			isDone = true;
			return;
		}

		CancelInvoke ("check");
		FindObjectOfType<gameControl>().levelCompleted();
	}
}
