/*
 * Completes the level once greenBall is destroyed, seen on two checks; Start also calls
 * moveObjectives(-3000, 450) on the gameControl.
 */
using UnityEngine;

public class GreenBallGoal : MonoBehaviour
{
	public GameObject greenBall;
	private bool isDone = false; 


	void Start()
	{
		InvokeRepeating ("check", 2, 1);
		FindObjectOfType<gameControl>().moveObjectives(-3000, 450);
	}

	private void check()
	{
		if (greenBall != null)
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
