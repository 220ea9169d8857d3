/*
 * Drives one car through the right lane's queue of five waypoint slots in the level scene. Each
 * frame it picks the lowest free slot, moves there and claims it, and frees that slot when it
 * leaves for a lower one. At slot one it waits for the controller's go signal, crosses to the goal
 * to score, then drives to the exit and deactivates. Slot availability is shared through
 * CarsWaypointController_Script; counts, score and game over live in GameController_Script.
 */
using UnityEngine;

/// <summary>
/// Handles all actions needed for the active right direction car.
/// </summary>
public class RightCar_Script : MonoBehaviour {

	private Vector3 targetPoint;
	private float speed;
	/// <summary>
	/// Last waypoint reached: 6 before any, which sends the first selection into the queue branch;
	/// 1 to 5 for slots; 0 once at the goal.
	/// </summary>
	private int latestPoint;
	/// <summary>
	/// Slot picked by SelectTargetPoint, or 0 for the goal; it is compared with latestPoint to
	/// decide whether to move on.
	/// </summary>
	private int targetPointVal;

	private bool reachedTargetPoint;

	/// <summary>
	/// Each flag lets its count change happen once per activation.
	/// </summary>
	private bool hasAddedCount;
	private bool hasReduceCount;

	private int scoreToAdd;
	private bool isScoreAdded;

	/// <summary>
	/// This will initialize all needed references for this script.
	/// </summary>
	private void OnEnable(){
		// OnEnable runs on every activation, so these resets let a deactivated car be re-enabled
		// and start over.
		reachedTargetPoint = false;

		targetPoint = Vector3.zero;
		speed = 2f;

		SetStartingPosition ();

		isScoreAdded = false;
		scoreToAdd = 10;

		latestPoint = 6;

		hasAddedCount = hasReduceCount = false;
	} 

	/// <summary>
	/// Updates the game state for this car object based on the loaded scene.
	/// </summary>
	private void Update(){
		// Selection runs every frame before movement. A slot is marked taken only on arrival, so a
		// moving car can switch to a lower slot that frees up on the way.
		if (Application.loadedLevelName == "Level_Scene") {
			if (!GameController_Script.instance.GetIsGameOver ()) {
				SelectTargetPoint ();

				if (!reachedTargetPoint) {
					MoveTowardsSafePoint ();
				} else {
					if (!hasAddedCount) {
						hasAddedCount = true;
						GameController_Script.instance.AddRightCarCount ();
					}

					CheckIfTargetPointChanged ();
				}
			}
		} else if (Application.loadedLevelName == "MainMenu_Scene") {
			// In the menu scene the car ignores the queue and drives straight to the exit.
			transform.position = Vector2.MoveTowards (transform.position, CarsWaypointController_Script.instance.GetRightPointExit (), speed * Time.deltaTime);
			if (transform.position == CarsWaypointController_Script.instance.GetRightPointExit ()) {
				gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// This method determines if the target point of this <see cref="RightCar_Script"/>
	/// is changed.
	/// </summary>
	private void CheckIfTargetPointChanged(){
		// Only a lower slot, or the goal at 0, sends the car on; a higher free slot is ignored.
		// Example: at slot 3 with slot 2 free, the car leaves and slot 3 is freed at once.
		if (latestPoint > targetPointVal) {
			reachedTargetPoint = false;

			if (latestPoint == 1) {
				CarsWaypointController_Script.instance.SetIsRightPointOneAvailable (true);
			} else if (latestPoint == 2) {
				CarsWaypointController_Script.instance.SetIsRightPointTwoAvailable (true);
			} else if (latestPoint == 3) {
				CarsWaypointController_Script.instance.SetIsRightPointThreeAvailable (true);
			} else if (latestPoint == 4) {
				CarsWaypointController_Script.instance.SetIsRightPointFourAvailable (true);
			} else if (latestPoint == 5) {
				CarsWaypointController_Script.instance.SetIsRightPointFiveAvailable (true);
			}
		} else if (latestPoint == 0) {
			// After the goal both values are 0, so the first branch fails and this sends the car
			// to the exit.
			targetPoint = CarsWaypointController_Script.instance.GetRightPointExit ();
			reachedTargetPoint = false;
		}
	}

	/// <summary>
	/// This method determines the target point of this <see cref="RightCar_Script"/>.
	/// </summary>
	private void SelectTargetPoint(){
		// Picks the lowest free slot; if none is free, targetPoint keeps its last value.
		if (latestPoint > 1) {
			if (CarsWaypointController_Script.instance.GetIsRightPointOneAvailable ()) {
				targetPoint = CarsWaypointController_Script.instance.GetRightPointOne ();
				targetPointVal = 1;
			} else if (CarsWaypointController_Script.instance.GetIsRightPointTwoAvailable ()) {
				targetPoint = CarsWaypointController_Script.instance.GetRightPointTwo ();
				targetPointVal = 2;
			} else if (CarsWaypointController_Script.instance.GetIsRightPointThreeAvailable ()) {
				targetPoint = CarsWaypointController_Script.instance.GetRightPointThree ();
				targetPointVal = 3;
			} else if (CarsWaypointController_Script.instance.GetIsRightPointFourAvailable ()) {
				targetPoint = CarsWaypointController_Script.instance.GetRightPointFour ();
				targetPointVal = 4;
			} else if (CarsWaypointController_Script.instance.GetIsRightPointFiveAvailable ()) {
				targetPoint = CarsWaypointController_Script.instance.GetRightPointFive ();
				targetPointVal = 5;
			}
		} else if (latestPoint == 1 && GameController_Script.instance.GetRightCarShouldGo ()) {
			targetPoint = CarsWaypointController_Script.instance.GetRightPointGoal ();

			if (!hasReduceCount) {
				hasReduceCount = true;
				GameController_Script.instance.ReduceRightCarCount ();
			}

			targetPointVal = 0;
		}
	}

	/// <summary>
	/// This method is used to move this <see cref="RightCar_Script"/> towards
	/// the specified target point.
	/// </summary>
	private void MoveTowardsSafePoint(){
		// MoveTowards never overshoots, so the car lands exactly on the target; speed 2 at 60 fps
		// moves about 0.033 units a frame.
		transform.position = Vector2.MoveTowards (transform.position, targetPoint, speed * Time.deltaTime);

		if (transform.position == targetPoint) {
			reachedTargetPoint = true;

			// Identifies the slot reached by comparing positions in order and claims it so other
			// cars skip it.
			if (targetPoint == CarsWaypointController_Script.instance.GetRightPointOne ()) {
				CarsWaypointController_Script.instance.SetIsRightPointOneAvailable (false);
				latestPoint = 1;
			} else if (targetPoint == CarsWaypointController_Script.instance.GetRightPointTwo ()) {
				CarsWaypointController_Script.instance.SetIsRightPointTwoAvailable (false);
				latestPoint = 2;
			} else if (targetPoint == CarsWaypointController_Script.instance.GetRightPointThree ()) {
				CarsWaypointController_Script.instance.SetIsRightPointThreeAvailable (false);
				latestPoint = 3;
			} else if (targetPoint == CarsWaypointController_Script.instance.GetRightPointFour ()) {
				CarsWaypointController_Script.instance.SetIsRightPointFourAvailable (false);
				latestPoint = 4;
			} else if (targetPoint == CarsWaypointController_Script.instance.GetRightPointFive ()) {
				CarsWaypointController_Script.instance.SetIsRightPointFiveAvailable (false);
				latestPoint = 5;
			} else if (targetPoint == CarsWaypointController_Script.instance.GetRightPointGoal ()) {
				latestPoint = 0;

				if (!isScoreAdded) {
					isScoreAdded = true;

					GameController_Script.instance.AddScore (scoreToAdd);
				}
			} else if (targetPoint == CarsWaypointController_Script.instance.GetRightPointExit ()) {
				gameObject.SetActive (false);
			}
		}
	}
		
	/// <summary>
	/// This method sets the starting position of this <see cref="RightCar_Script"/>
	/// at the right entry point.
	/// </summary>
	private void SetStartingPosition(){
		Vector2 startingPosition = new Vector2 (13f, 4.5f);
		transform.position = startingPosition;
	}

	/// <summary>
	/// This method is used to detect the collision of this <see cref="RightCar_Script"/>
	/// against any object with collider.
	/// </summary>
	/// <param name="target">Target.</param>
	void OnTriggerEnter2D (Collider2D target) {
		// Any trigger contact ends the game; only pedestrian and left-car tags also set a reason,
		// effects and sound.
		if (target.tag == "LeftHuman" || target.tag == "RightHuman") {
			GameController_Script.instance.SetGameOverReason ("A car collided with a pedestrian.");

			target.gameObject.SetActive (false);

			GameController_Script.instance.HumanHitEffects (target.transform.position);

			AudioController_Script.instance.PlaySound ("HumanHit");
		} else if (target.tag == "LeftCar") {
			GameController_Script.instance.SetGameOverReason ("A car collided with another car.");

			// Example: a car at (5, 2) places the crash effects at (4.8, 1.7).
			Vector2 accidentPosition = new Vector2 (transform.position.x - 0.2f, transform.position.y - 0.3f);

			GameController_Script.instance.RightCarCrashedEffects (accidentPosition);
			AudioController_Script.instance.PlaySound ("CarCrash");
		}

		GameController_Script.instance.GameOver ();
	}
}
