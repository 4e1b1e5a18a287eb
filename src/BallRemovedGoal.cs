/*
 * Completes the level once the single ball has been destroyed, as seen on two checks each second.
 */
using UnityEngine;

public class BallRemovedGoal : MonoBehaviour
{
	public GameObject ball;
	private bool isDone = false; 


	void Start()
	{
		InvokeRepeating ("check", 2, 1);
	}
	
	private void check()
	{
		if (ball != null)
			return;

		if (!isDone)
		{
			isDone = true;
			return;
		}
		
		CancelInvoke ("check");
		FindObjectOfType<gameControl>().levelCompleted();
	}
}
