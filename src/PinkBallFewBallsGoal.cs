/*
 * Runs a two-step goal: first ball must reach type -5, which swaps in the step 1 texts, then at
 * most three balls may remain on ballList for two checks.
 */
using UnityEngine;

public class PinkBallFewBallsGoal : MonoBehaviour
{ 
	public GameObject ball;
	private bool isDone = false; 
	private int target = 0;


	void Start()
	{
		InvokeRepeating ("check", 2, 1);
	}

	private void check()
	{
		if (target == 0)
		{
			if (ball != null && ball.GetComponent<ballControl>().type == -5)
			{
				target++;
				FindObjectOfType<gameControl>().objectives.text = levelsControl.getObjectives(target);
				FindObjectOfType<gameControl>().instructions.text = levelsControl.getInstructions(target);
				
			}
			else
			{
				return;
			}
		}

		// For example, four balls left keeps the goal waiting.
		if (ballList.balls.Count > 3)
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
