/*
 * Completes the level when every listed ball still exists, reports isTrapped and has type 2 or -2,
 * on two checks each second.
 */
using UnityEngine;

public class RedBallsTrappedGoal : MonoBehaviour
{
	public GameObject[] redBalls;
	private bool isDone = false; 
	

	void Start()
	{
		InvokeRepeating ("check", 2, 1);
	}

	private void check()
	{
		foreach (GameObject b in redBalls)
		{
			// One destroyed ball blocks completion.
			if (b == null)
				return;

			if (!b.GetComponent<ballControl>().isTrapped)
			{
				return;
			}

			if (Mathf.Abs(b.GetComponent<ballControl>().type) != 2)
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
