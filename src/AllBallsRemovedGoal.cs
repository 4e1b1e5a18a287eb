/*
 * Completes the level once every listed ball has been destroyed, confirmed on two checks; an empty
 * array passes at once.
 */
using UnityEngine;

public class AllBallsRemovedGoal : MonoBehaviour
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
