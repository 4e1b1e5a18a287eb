/*
 * Runs a two-step goal: first leftBall must gain a neighbour, then rightBall must have one on two
 * checks before the level completes.
 */
using UnityEngine;

public class BallPairConnectedGoal : MonoBehaviour
{
	public GameObject leftBall;
	public GameObject rightBall;
	private bool isDone = false; 
	/// <summary>
	/// Stays 0 until leftBall first connects, then becomes 1; it is also passed as the step to
	/// getObjectives.
	/// </summary>
	private int target = 0;


	void Start()
	{
		InvokeRepeating ("check", 2, 1);
		FindObjectOfType<gameControl>().moveObjectives(-3000, 450);
	}

	
	private void check()
	{
		if (target == 0) 
		{
			if (leftBall.GetComponent<ballControl>().adjacentBalls.Count > 0)
			{
				target++;
				FindObjectOfType<gameControl>().objectives.text = levelsControl.getObjectives(target);
				
			}
			else
			{
				return;
			}
		}

		if (rightBall.GetComponent<ballControl>().adjacentBalls.Count == 0)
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
