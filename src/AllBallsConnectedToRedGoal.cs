/*
 * Completes the level when every listed ball has neighbours and each neighbour has type 2 or -2;
 * polling starts 2 seconds after Start and repeats each second.
 */
using UnityEngine;

public class AllBallsConnectedToRedGoal : MonoBehaviour
{
	public GameObject[] balls;
	private bool isDone = false; 


	void Start()
	{
		InvokeRepeating ("check", 2, 1);
	}

	private void check()
	{
		foreach (GameObject b in balls)
		{
			if (b.GetComponent<ballControl>().adjacentBalls.Count == 0)
			{
				return;
			}

			foreach (GameObject ab in b.GetComponent<ballControl>().adjacentBalls)
			{
				if (Mathf.Abs(ab.GetComponent<ballControl>().type) != 2)
				{
					return;
				}
			}
		}

		// The first passing check only arms isDone; completion needs a second one.
		if (!isDone)
		{
			isDone = true;
			return;
		}

		CancelInvoke ("check");
		FindObjectOfType<gameControl>().levelCompleted();
	}
}
