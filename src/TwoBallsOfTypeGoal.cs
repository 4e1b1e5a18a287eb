/*
 * Completes the level when at least two balls on ballList have type 3, counted afresh on each
 * check, confirmed on two checks each second.
 */
using UnityEngine;

public class TwoBallsOfTypeGoal : MonoBehaviour
{
	private bool isDone = false; 


	void Start()
	{
		InvokeRepeating ("check", 2, 1);
	}

	private void check()
	{
		int count = 0;

		foreach (GameObject b in ballList.balls)
		{
			if (b.GetComponent<ballControl>().type == 3)
			{
				count++;
			}
		}

		if (count < 2)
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
