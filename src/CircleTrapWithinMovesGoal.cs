/*
 * Completes the level when the circle is occupied on two checks, while no more than five clicks
 * have been made.
 */
using UnityEngine;

public class CircleTrapWithinMovesGoal : MonoBehaviour
{
	public GameObject circle;
	private bool isDone = false; 
	private int counter = 0;

	void Start()
	{
		InvokeRepeating ("check", 2, 1);
	}

	private void Update()
	{
		// Every left mouse press counts as a move, wherever it lands.
		if (Input.GetMouseButtonDown (0))
		{
			counter++;
		}
	}
	
	private void check()
	{
		if (counter > 5) 
		{
			FindObjectOfType<gameControl>().objectives.text = "Try again";
			return;
		}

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
