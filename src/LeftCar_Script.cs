using UnityEngine;

/// <summary>
/// Drives one left-lane car through a queue of five waypoints, then to the goal and the exit.
/// Waypoint 1 is the front of the queue and 5 the back; latestPoint 0 means the goal was reached,
/// and 6 means no waypoint has been held yet.
/// </summary>
public class LeftCar_Script : MonoBehaviour {

	private Vector3 targetPoint;
	private float speed;
	private int latestPoint;
	private int targetPointVal;
	private bool reachedTargetPoint;
	private bool hasAddedCount;
	private bool hasReduceCount;
	private int scoreToAdd;
	private bool isScoreAdded;

	private void OnEnable () {

		reachedTargetPoint = false;
		targetPoint = Vector3.zero;

		speed = 2f;

		/* Set the starting Position when Obstacle is activated from Object Pooling */
		SetStartingPosition();

		isScoreAdded = false;
		scoreToAdd = 10;
		// Starting at 6 makes the first SelectTargetPoint call take the "latestPoint > 1" branch,
		// so a fresh or reused car first heads for the lowest free waypoint.
		latestPoint = 6;
		// Both flags are cleared here because pooled cars are reused, and each must report its
		// arrival and departure to the controller once per trip.
		hasAddedCount = hasReduceCount = false;
	}

	/* Update car's position depending on the target point and the latest corner */
	private void Update () {
		
		// Every lane rule and the scoring below run only in the gameplay scene. On the menu, the
		// car drives straight to the exit and never claims a waypoint.
		if(Application.loadedLevelName == "Level_Scene"){	
			/* If the game is not yet Over */
			if(!GameController_Script.instance.GetIsGameOver()){
				/* Select a target Point */
				SelectTargetPoint();
				
				/* If the car haven't yet reached its target Point */
				if(!reachedTargetPoint){
					// A car that has not reached its target keeps moving. The target may change
					// while it moves, when a lower waypoint frees up.
					MoveTowardsSafePoint ();
				}
				/* Else if the car reached its target Point */
				else{
					// The count is added once, on the first arrival at any waypoint. Later moves
					// up the queue do not add to it again.
					if(!hasAddedCount){
						hasAddedCount = true;
						GameController_Script.instance.AddLeftCarCount();
					}
				
					/* Check if the latest Target Point changed and make it available if so */
					CheckIfTargetPointChanged();
				}
			}		
		}
		else if(Application.loadedLevelName == "MainMenu_Scene"){
			/* Move Towards Exit Point */
			transform.position = Vector2.MoveTowards(transform.position, CarsWaypointController_Script.instance.GetLeftPointExit(), speed * Time.deltaTime);
			/* Car reached the Exit position, move it to objects pool */
			if(transform.position == CarsWaypointController_Script.instance.GetLeftPointExit())
				gameObject.SetActive(false);
		}
	} // Update()


	/***************************************************
	 * This method checks if the latest Target Point
	 * changed and make it available if so
	 ***************************************************/
	private void CheckIfTargetPointChanged(){
		/* If the latest Target Point changed */
		if(latestPoint > targetPointVal){
			// A lower free waypoint was chosen, so the car moves on and frees the one it has left.
			// If this step were skipped, the car behind could never advance.
			reachedTargetPoint = false;
			
			/* Determine which one of the Target Points was changed */
			if(latestPoint == 1)			
				CarsWaypointController_Script.instance.SetIsLeftPointOneAvailable(true);
			
			else if(latestPoint == 2)
				CarsWaypointController_Script.instance.SetIsLeftPointTwoAvailable(true);
			
			else if(latestPoint == 3)
				CarsWaypointController_Script.instance.SetIsLeftPointThreeAvailable(true);
			
			else if(latestPoint == 4)
				CarsWaypointController_Script.instance.SetIsLeftPointFourAvailable(true);
			
			else if(latestPoint == 5)
				CarsWaypointController_Script.instance.SetIsLeftPointFiveAvailable(true);
		}
		
		/* Else if the car is now heading towards the Exit point */
		else if(latestPoint == 0){
			// After the goal, the exit becomes the target. Reaching it returns the car to the
			// pool.
			targetPoint = CarsWaypointController_Script.instance.GetLeftPointExit();
			reachedTargetPoint = false;
		}
	} // CheckIfTargetPointChanged()


	/**********************************************************
	 * This method will choose the first available Target Point
	 **********************************************************/
	private void SelectTargetPoint(){
		/* If the car is not yet in Checkpoint 1 */
		if(latestPoint > 1){	
			/* If Checkpoint 1 is available, select it as target */
			if(CarsWaypointController_Script.instance.GetIsLeftPointOneAvailable()){
				// The order of checks is the queue order: the car always takes the lowest free
				// waypoint. If the car already holds a waypoint, only lower ones can be chosen,
				// because those are the only ones with a smaller value that triggers a move.
				targetPoint = CarsWaypointController_Script.instance.GetLeftPointOne();
				targetPointVal = 1;
			}
			/* Else if Checkpoint 2 is available, select it as target */
			else if(CarsWaypointController_Script.instance.GetIsLeftPointTwoAvailable()){
				targetPoint = CarsWaypointController_Script.instance.GetLeftPointTwo();
				targetPointVal = 2;
			}
			/* Else if Checkpoint 3 is available, select it as target */
			else if(CarsWaypointController_Script.instance.GetIsLeftPointThreeAvailable()){
				targetPoint = CarsWaypointController_Script.instance.GetLeftPointThree();
				targetPointVal = 3;
			}
			/* Else if Checkpoint 4 is available, select it as target */
			else if(CarsWaypointController_Script.instance.GetIsLeftPointFourAvailable()){
				targetPoint = CarsWaypointController_Script.instance.GetLeftPointFour();
				targetPointVal = 4;
			}
			/* Else if Checkpoint 5 is available, select it as target */
			else if(CarsWaypointController_Script.instance.GetIsLeftPointFiveAvailable()){
				targetPoint = CarsWaypointController_Script.instance.GetLeftPointFive();
				targetPointVal = 5;
			}
		}
		/* Else if The car is already in Checkpoint 1 and the player commanded to go, head towards Goal Position */
		else if(latestPoint == 1 && GameController_Script.instance.GetLeftCarShouldGo()){
			// A car leaves the front waypoint only when the player gives the go. The count is
			// reduced once, when the car first starts for the goal.
			targetPoint = CarsWaypointController_Script.instance.GetLeftPointGoal();
			
			if(!hasReduceCount){
				hasReduceCount = true;
				GameController_Script.instance.ReduceLeftCarCount();
			}
			
			// Setting 0 makes latestPoint (1) greater than targetPointVal. That sends
			// CheckIfTargetPointChanged down the branch that frees waypoint 1 and starts the car
			// moving again.
			targetPointVal = 0;
		}
	} // SelectTargetPoint()


	/***********************************************************
	 * This method will move the car towards the target point
	 ***********************************************************/
	private void MoveTowardsSafePoint(){
		// Vector2.MoveTowards never overshoots. This makes the exact equality test below reliable
		// once the car arrives, since z is dropped to 0.
		transform.position = Vector2.MoveTowards(transform.position, targetPoint, speed * Time.deltaTime);
		
		/* If The car already reached the Target Point */
		if(transform.position == targetPoint){
			// Arrival is matched by comparing positions with the controller's waypoints. Marking a
			// waypoint unavailable is how cars behind are kept from claiming it.
			reachedTargetPoint = true;
			
			/* Determine which Target point the car arrived */
			if(targetPoint == CarsWaypointController_Script.instance.GetLeftPointOne()){
				/* Car is now blocking Target 1 */
				CarsWaypointController_Script.instance.SetIsLeftPointOneAvailable(false);
				latestPoint = 1;
			}
			else if(targetPoint == CarsWaypointController_Script.instance.GetLeftPointTwo()){
				/* Car is now blocking Target 2 */
				CarsWaypointController_Script.instance.SetIsLeftPointTwoAvailable(false);
				latestPoint = 2;
			}
			else if(targetPoint == CarsWaypointController_Script.instance.GetLeftPointThree()){
				/* Car is now blocking Target 3 */
				CarsWaypointController_Script.instance.SetIsLeftPointThreeAvailable(false);
				latestPoint = 3;
			}
			else if(targetPoint == CarsWaypointController_Script.instance.GetLeftPointFour()){
				/* Car is now blocking Target 4 */
				CarsWaypointController_Script.instance.SetIsLeftPointFourAvailable(false);
				latestPoint = 4;
			}
			else if(targetPoint == CarsWaypointController_Script.instance.GetLeftPointFive()){
				/* Car is now blocking Target 5 */
				CarsWaypointController_Script.instance.SetIsLeftPointFiveAvailable(false);
				latestPoint = 5;
			}
			else if(targetPoint == CarsWaypointController_Script.instance.GetLeftPointGoal()){
				/* Car is now at the Goal Position */
				latestPoint = 0;
				
				// The score is added once per trip. isScoreAdded is reset only in OnEnable.
				if(!isScoreAdded){
					isScoreAdded = true;
					GameController_Script.instance.AddScore(scoreToAdd);
				}
			}
			else if(targetPoint == CarsWaypointController_Script.instance.GetLeftPointExit()){
				/* Car reached the Exit position, move it to objects pool */
				gameObject.SetActive(false);
			}
		}
	} // MoveTowardsSafePoint()


	/***********************************************************
	 * This method Moves the Car to it's Starting position
	 ***********************************************************/
	private void SetStartingPosition(){	
		// This is the fixed spawn point for every left car, applied each time it is taken from the
		// pool.
		Vector2 startingPosition = new Vector2(-12f, 4.7f);
		transform.position = startingPosition;
	} // SetStartingPosition()


	/* Deactivate a Human object it hits, then apply GameOver */
	private void OnTriggerEnter2D(Collider2D target){
		/* Hit Human Situation */
		if(target.tag == "LeftHuman" || target.tag == "RightHuman"){
			/* Game Over, Person dies! */			
			GameController_Script.instance.SetGameOverReason("A car collided with a pedestrian.");
			// The pedestrian is removed at once, so it cannot trigger more collisions before the
			// game-over screen appears.
			target.gameObject.SetActive(false);

			/* Start the Human Hit Effects */
			GameController_Script.instance.HumanHitEffects(target.transform.position);

			AudioController_Script.instance.PlaySound("HumanHit");
		}
		/* Hit Car Situation */
		else if(target.tag == "RightCar"){
			/* GameOver, Car crashed! */
			GameController_Script.instance.SetGameOverReason("A car collided with another car.");

			/* Start the Crash Effects */
			// The effect position is offset from the car's centre by +0.2 on x and −0.3 on y.
			Vector2 accidentPosition = new Vector2(transform.position.x + 0.2f, transform.position.y - 0.3f);
			GameController_Script.instance.LeftCarCrashedEffects(accidentPosition);

			AudioController_Script.instance.PlaySound("CarCrash");
		}
		
		/* Start the Game Over screen */
		// GameOver is called after any trigger, including tags not matched above.
		GameController_Script.instance.GameOver();
	}

} // class
