/*
 * Completes the level once every listed circle reports isOccupied on two checks, polled each
 * second from 2 seconds after Start.
 */
using UnityEngine;

public class AllCirclesOccupiedGoal : MonoBehaviour
{
	public GameObject[] circles;
	private bool isDone = false; 
	

	void Start()
	{
		InvokeRepeating ("check", 2, 1);
	}


	private void check()
	{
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
