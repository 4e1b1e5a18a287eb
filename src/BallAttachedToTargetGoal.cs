/*
 * Completes the level when ball has at least one adjacent ball and every adjacent ball shares the
 * transform of adjacentBall, on two checks.
 */
using UnityEngine;

public class BallAttachedToTargetGoal : MonoBehaviour
{
	public GameObject ball;
	public GameObject adjacentBall;
	private bool isDone = false; 


	void Start()
	{
		InvokeRepeating ("check", 2, 1);
	}
	
	private void check()
	{
		// Without this, an empty adjacency list would pass the loop below.
		if (ball.GetComponent<ballControl>().adjacentBalls.Count < 1)
		{
			return;
		}

		foreach (GameObject b in ball.GetComponent<ballControl>().adjacentBalls)
		{
			if (b.transform != adjacentBall.transform)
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
