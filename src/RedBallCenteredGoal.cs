/*
 * Completes the level when some listed ball of type 2 or -2 lies within epsilon of the origin on
 * both axes, on two checks.
 */
using UnityEngine;

public class RedBallCenteredGoal : MonoBehaviour
{
	public GameObject[] balls;
	private bool isDone = false; 
	
	float epsilon = 0.1f;


	void Start()
	{
		InvokeRepeating ("check", 2, 1);
	}

	/// <summary>
	/// A ball at (0.05, -0.08) passes; one at x 0.1 does not, since the test is strict.
	/// </summary>
	private bool isRedCentered(GameObject ball)
	{
		if (ball == null)
			return false;

		if (Mathf.Abs(ball.GetComponent<ballControl>().type) == 2 &&
		    Mathf.Abs(ball.transform.position.x) < epsilon &&
		    Mathf.Abs(ball.transform.position.y) < epsilon)
		{
			return true;
		}

		return false;
	}

	private void check()
	{
		bool fail = true;

		foreach (GameObject b in balls)
		{
			if (isRedCentered(b))
			{
				fail = false;

			}
		}

		if (fail)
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
