/*
 * Completes the level when every listed circle is occupied on two checks, unless more than five
 * mouse clicks have been made.
 */
using UnityEngine;

public class AllCirclesOccupiedWithinMovesGoal : MonoBehaviour
{
	public GameObject[] circles;
	private bool isDone = false; 
	private int counter = 0;

	
	void Start()
	{
		InvokeRepeating ("check", 2, 1);
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown (0))
		{
			counter++;
		}
	}
	
	private void check()
	{
		// From the sixth click on, each check only shows "Try again", so the level can never
		// complete.
		if (counter > 5) 
		{
			FindObjectOfType<gameControl>().objectives.text = "Try again";
			return;
		}

		foreach (GameObject c in circles)
		{
			if (!c.GetComponent<circleLetIn>().isOccupied)
			{
				return;
			}
		}

		if (!isDone)
		{
			isDone = true;
			return;
		}

		CancelInvoke ("check");
		FindObjectOfType<gameControl>().levelCompleted();
	}
}
