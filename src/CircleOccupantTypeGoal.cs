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
		// Named fail, but it turns true when any circle holds an occupant of type 3, and that is
		// what wins.
		bool fail = false;

		foreach (GameObject c in circles)
		{
			if (c.GetComponent<circleLetIn>().occupantType == 3)
			{
				fail = true;
			}
		}

		if (!fail)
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
