/*
 * Completes the level when every listed ball has type -5 on two checks, polled each second after a
 * 2 second delay.
 */
using UnityEngine;

public class AllBallsPinkGoal : MonoBehaviour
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
