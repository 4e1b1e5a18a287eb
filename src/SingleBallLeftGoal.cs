/*
 * Completes the level when ballList holds at most one ball on two checks, polled each second.
 */
using UnityEngine;

public class SingleBallLeftGoal : MonoBehaviour
{
	private bool isDone = false; 
	

	void Start()
	{
		InvokeRepeating ("check", 2, 1);
	}

	private void check()
	{
		if (ballList.balls.Count > 1)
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
