/*
 * Completes the level when any listed circle holds an occupant of type 3, seen on two checks each
 * second.
 */
using UnityEngine;

public class CircleOccupantTypeGoal : MonoBehaviour
{
	public GameObject[] circles;
	private bool isDone = false; 


	void Start()
	{
		InvokeRepeating ("check", 2, 1);
	}

	private void check()
	{
		// Type 3 is the green ball.
		bool isGreenTrapped = false;

		// One match is enough; the loop does not stop early.
		foreach (GameObject c in circles)
		{
			if (c.GetComponent<circleLetIn>().occupantType == 3)
			{
				isGreenTrapped = true;
			}
		}

		if (!isGreenTrapped)
		{
			return;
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
