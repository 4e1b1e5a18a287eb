/*
 * Completes the level when every listed ball exists, is trapped and has type 2 or -2, on two
 * checks; Start also calls moveObjectives(-2000, 450).
 */
using UnityEngine;

public class RedBallsTrappedLevelGoal : MonoBehaviour
{
	public GameObject[] redBalls;
	private bool isDone = false; 
	
	
	void Start()
	{
		InvokeRepeating ("check", 2, 1);
		FindObjectOfType<gameControl>().moveObjectives(-2000, 450);
	}
	
	private void check()
	{
		foreach (GameObject b in redBalls)
		{
			// A destroyed ball blocks completion for good.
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
