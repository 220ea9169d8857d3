using UnityEngine;

/// <summary>
/// Drives one left-side pedestrian from the spawn point to a random waiting spot, then across to
/// the goal and off to the exit. Control passes to the player only while it waits.
/// </summary>
public class LeftHuman_Script : MonoBehaviour {

	private Vector3 safePosition;
	private Vector3 goalPosition;
	private Vector3 exitPosition;
	private float speed;

	private bool inSafePosition;
	private bool isControllable;
	private bool isPassingThroughLanes;
	private bool isGoingToExitPosition;
	private Animator anim;
	private int scoreToAdd;
	private bool isScoreAdded;
	private bool hasAddedCount;
	private bool hasReduceCount;
	
	/* Initialize components */
	private void OnEnable () {

		isControllable = false;
		inSafePosition = false;
		isGoingToExitPosition = false;
		isPassingThroughLanes = false;
		speed = 1f;
		isScoreAdded = false;
		scoreToAdd = 5;
		
		/* Set Walking Animation */
		anim = GetComponent<Animator>();
		// The Animator is fetched on every enable, and the walk animation restarts, for reused
		// pedestrians.
		anim.Play("Walk");
		
		/* Set the starting Position when Obstacle is activated from Object Pooling */
		SetStartingPosition();
		
		// The goal and exit points are fixed, so only the waiting spot varies between pedestrians.
		safePosition = GetHumanSafePosition ();
		goalPosition = new Vector3 (-2.5f, -1.55f, 0f);
		exitPosition = new Vector3 (-11f, -6.7f, 0f);

		hasAddedCount = hasReduceCount = false;
	} // OnEnable()
	
	
	private void Update () {

		/* If the game is not yet Over */
		if (!GameController_Script.instance.GetIsGameOver ()) {
						/* If the Human is not yet in Safe Position */
						if (!inSafePosition) {
								/* If the Safe Position is reached, the Human becomes controllable */
								/* Otherwise move it towards safe position */
								if (transform.position == safePosition) {
										// On arrival, the pedestrian turns to face the crossing
										// and starts obeying the player's go and stop. The waiting
										// count is added once.
										inSafePosition = true;
										isControllable = true;
						anim.Play ("Idle");
										Flip ();

						/* If the Count has not yet been added */
						if (!hasAddedCount) {
								hasAddedCount = true;
								GameController_Script.instance.AddLeftHumanCount ();
						}
								}
								// This movement still runs on the arrival frame. Once the
								// pedestrian is at safePosition, it does not move.
								MoveTowardsSafePosition ();
						}

						/* Conditions if Human is in Control */
						if (isControllable) {						
								/* If The Player shouldGo, the Human will be moved towards goal Position */
								if (GameController_Script.instance.GetLeftPedestrianShouldGo ()) {
										// The "go" command only walks toward the goal. Player
										// control ends when the limit trigger calls
										// SetControllableToFalse, and after that the pedestrian
										// finishes the crossing whatever the command.
										anim.Play ("Walk");
										MoveTowardsGoalPosition ();
								}
								/* If Human is stopped, the Human will just Idle */
								else if (!GameController_Script.instance.GetLeftPedestrianShouldGo ()) {
										anim.Play ("Idle");
								}
						}

						/* if Human reached the Goal Position, now moves towards exit position */
						if (isPassingThroughLanes) {
						
						/* If the count has not been reduced */
						if (!hasReduceCount) {
								// The waiting count is reduced once, when the pedestrian is
								// committed to crossing.
								hasReduceCount = true;
								GameController_Script.instance.ReduceLeftHumanCount ();
						}
						
								anim.Play ("Walk");
								
								MoveTowardsGoalPosition ();
								if (transform.position == goalPosition) {
										isPassingThroughLanes = false;
										isGoingToExitPosition = true;

										// The score for a pedestrian is added once, on reaching
										// the goal.
										if (!isScoreAdded) {
												isScoreAdded = true;
												GameController_Script.instance.AddScore (scoreToAdd);
										}
								}
						}

						if (isGoingToExitPosition) {
				anim.Play ("Walk");
										MoveTowardsExitPosition ();
										if (transform.position == exitPosition) {
												// Flip restores the prefab's facing before the
												// object returns to the pool. Without it, the next
												// use would start mirrored, because Flip is applied
												// again at the waiting spot.
												Flip ();
												gameObject.SetActive (false);
										}
						}
				} else
						anim.Play ("Idle");
	} // Update()
	
	
	/* Takes control away from the Player and lets the Human pass through the lanes */
	public void SetControllableToFalse(){
		// Called by PedestrianControllableLimit_Script. From here on, the pedestrian walks to the
		// goal with no player input.
		isControllable = false;
		isPassingThroughLanes = true;
	} // SetControllableToFalse()
	
	
	
	/* Moves the Human towards safe position */
	private void MoveTowardsSafePosition(){
		transform.position = Vector2.MoveTowards(transform.position, safePosition, speed * Time.deltaTime);		
	} // MoveTowardsSafePosition()
	
	
	/* Moves the Human Towards Goal Position */
	private void MoveTowardsGoalPosition(){
		transform.position = Vector2.MoveTowards(transform.position, goalPosition, speed * Time.deltaTime);
	}// MoveTowardsGoalPosition()
	
	
	/* Moves the Human towards exit position */
	private void MoveTowardsExitPosition(){
		transform.position = Vector2.MoveTowards(transform.position, exitPosition, speed * Time.deltaTime);
	} // MoveTowardsExitPosition()
	
	
	/* Moves the Human to it's starting position in the Road */
	private void SetStartingPosition(){	
		Vector2 startingPosition = new Vector2(-10.5f, 6.3f);
		transform.position = startingPosition;
	} // SetStartingPosition()
	
	
	/* Changes the Human's facing towards the Extreme Opposite */
	private void Flip(){
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	} // Flip()
	
	/* to make it safe not to bump other Humans, we have N safe position to choose */
	private Vector3 GetHumanSafePosition () {
				Vector3 position = Vector3.zero;

				// The upper bound of the int overload of Random.Range is exclusive, so this gives
				// 1 to 9, matching the nine cases. Vector3.zero is returned only if the range and
				// the cases fall out of step.
				int random = Random.Range (1, 10);

				switch (random) {

				case 1:
						position = new Vector3 (-0.16f, 0.32f, 0f);
						break;
			
				case 2:
						position = new Vector3 (-0.32f, 0.44f, 0f);
						break;
			
				case 3:
						position = new Vector3 (-0.16f, 0.44f, 0f);
						break;
			
				case 4:
						position = new Vector3 (-0.13f, 0.44f, 0f);
						break;
			
				case 5:
						position = new Vector3 (-0.13f, 0.32f, 0f);
						break;
			
				case 6:
						position = new Vector3 (-0.04f, 0.32f, 0f);
						break;
			
				case 7:
						position = new Vector3 (-0.03f, 0.23f, 0f);
						break;
			
				case 8:
						position = new Vector3 (0.12f, 0.15f, 0f);
						break;
			
				case 9:
						position = new Vector3 (0.14f, 0.14f, 0f);
						break;
				}

		return position;
	} // GetHumanSafePosition()

} // class
