/*
 * Completes the level when every surviving listed ball is trapped and has type -5 on two checks,
 * unless more than five clicks are counted.
 */
using UnityEngine;

public class TrapPinkBallsWithinMovesGoal : MonoBehaviour
{
	public GameObject[] balls;
	private bool isDone = false; 
	private int counter = 0;



	void Start()
	{
		InvokeRepeating ("check", 2, 1);
		FindObjectOfType<gameControl>().moveObjectives(-3000, 450);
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
		if (counter > 5) 
		{
			FindObjectOfType<gameControl>().objectives.text = "Try again";
			return;
		}

		foreach (GameObject b in balls)
		{
			// Destroyed balls are skipped, so if all of them are gone the goal passes.
			if (b == null)
				continue;

			if (!b.GetComponent<ballControl>().isTrapped)
			{
				return;
			}

			if (b.GetComponent<ballControl>().type != -5)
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
