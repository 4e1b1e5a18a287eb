/*
 * Completes the level when every listed ball still exists and has type -5 on two checks; one
 * destroyed ball blocks completion.
 */
using UnityEngine;

public class AllNonNullBallsPinkGoal : MonoBehaviour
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
			if (b == null)
				return;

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
