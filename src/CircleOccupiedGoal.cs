/*
 * Completes the level once the circle reports isOccupied on two checks, polled every second after
 * a 2 second delay.
 */
using UnityEngine;

public class CircleOccupiedGoal : MonoBehaviour
{
	public GameObject circle;
	private bool isDone = false; 


	void Start()
	{
		InvokeRepeating ("check", 2, 1);
	}
	
	private void check()
	{
		if (!circle.GetComponent<circleLetIn>().isOccupied)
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
