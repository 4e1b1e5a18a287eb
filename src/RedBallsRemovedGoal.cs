/*
 * Completes the level when every listed red ball is destroyed while greenBall still exists; losing
 * greenBall blocks completion for good.
 */
using UnityEngine;

public class RedBallsRemovedGoal : MonoBehaviour
{
	public GameObject[] redBalls;
	public GameObject greenBall;
	private bool isDone = false; 


	void Start()
	{
		InvokeRepeating ("check", 2, 1);
	}

	private void check()
	{
		if (greenBall == null)
			return;

		foreach (GameObject b in redBalls)
		{
			if (b != null)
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
