using UnityEngine;

/// <summary>
/// Handles all actions needed for the human passing to the left
/// direction of the map.
/// </summary>
public class RightHuman_Script : MonoBehaviour {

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

	/// <summary>
	/// Start runs once per object but OnEnable on every reuse, so this flip happens only on first
	/// activation.
	/// </summary>
	private void Start() {
		Flip ();
	}

	/// <summary>
	/// This will initialize all needed references for this script.
	/// </summary>
	private void OnEnable(){
		// Humans are deactivated at the exit and reused, so all per-trip state is reset here.
		isControllable = false;
		inSafePosition = false;
		isGoingToExitPosition = false;
		isPassingThroughLanes = false;

		speed = 1f;

		isScoreAdded = false;
		scoreToAdd = 5;

		anim = GetComponent<Animator> ();
		anim.Play ("Walk");

		SetStartingPosition ();
		safePosition = GetHumanSafePosition ();
		goalPosition = new Vector3 (3.5f, -1.55f, 0);
		exitPosition = new Vector3 (12f, -6.7f, 0);

		hasAddedCount = hasReduceCount = false;
	}

	/// <summary>
	/// Updates the game state for this Human object based on the condition.
	/// </summary>
	private void Update(){
		if (!GameController_Script.instance.GetIsGameOver ()) {
			if (!inSafePosition) {
				// Arrival is checked before moving, so it is seen on the frame after the human
				// lands on the spot.
				if (transform.position == safePosition) {
					inSafePosition = true;
					isControllable = true;
					anim.Play ("Idle");

					Flip ();

					// will add count to specific human going to a specific lane
					if (!hasAddedCount) {
						hasAddedCount = true;
						GameController_Script.instance.AddRightHumanCount ();
					}
				}
				MoveTowardsSafePosition ();
			}
			// While controllable the human only walks toward the goal; reaching it is not checked
			// here.
			if (isControllable) {
				if (GameController_Script.instance.GetRightPedestrianShouldGo ()) {
					anim.Play ("Walk");
					MoveTowardsGoalPosition ();
				} else if (!GameController_Script.instance.GetRightPedestrianShouldGo ()) {
					anim.Play ("Idle");
				}
			}
			// Set by SetControllableToFalse; only this branch checks for the goal, awards the
			// score and starts the exit leg.
			if (isPassingThroughLanes) {
				// will reduce the waiting count for the lane
				if (!hasReduceCount) {
					hasReduceCount = true;
					GameController_Script.instance.ReduceRightHumanCount ();
				}

				anim.Play ("Walk");
				MoveTowardsGoalPosition ();

				if (transform.position == goalPosition) {
					isPassingThroughLanes = false;
					isGoingToExitPosition = true;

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
					// Undoes the flip made at the safe spot, so the scale matches what Start set
					// when the object is enabled again.
					Flip ();

					gameObject.SetActive (false);
				}
			}
		} else {
			// After game over every human stands idle in place.
			anim.Play ("Idle");
		}
	}

	/// <summary>
	/// This method is used to set <see cref="RightHuman_Script.isControllable"/> to
	/// false, so that the player can no longer control this human.
	/// </summary>
	public void SetControllableToFalse(){
		isControllable = false;
		isPassingThroughLanes = true;
	}

	/// <summary>
	/// This method is used to move this <see cref="RightHuman_Script"/> towards
	/// the specified safe position.
	/// </summary>
	private void MoveTowardsSafePosition(){
		transform.position = Vector2.MoveTowards (transform.position, safePosition, speed * Time.deltaTime);
	}
		
	/// <summary>
	/// This method is used to move this <see cref="RightHuman_Script"/> towards
	/// the specified goal position.
	/// </summary>
	private void MoveTowardsGoalPosition(){
		transform.position = Vector2.MoveTowards (transform.position, goalPosition, speed * Time.deltaTime);
	}

	/// <summary>
	/// This method is used to move this <see cref="RightHuman_Script"/> towards
	/// the specified exit position.
	/// </summary>
	private void MoveTowardsExitPosition(){
		transform.position = Vector2.MoveTowards (transform.position, exitPosition, speed * Time.deltaTime);
	}

	/// <summary>
	/// This method sets the starting position of this <see cref="RightHuman_Script"/>.
	/// </summary>
	private void SetStartingPosition(){
		Vector2 startingPosition = new Vector2 (11.5f, 6.3f);
		transform.position = startingPosition;
	}

	/// <summary>
	/// This method is used to flip the X direction of this <see cref="RightHuman_Script"/> sprite.
	/// </summary>
	private void Flip(){
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	/// <summary>
	/// This method is used to get the possible safe position of this Right Human
	/// and this method is randomly selected.
	/// </summary>
	/// <returns>The human safe position.</returns>
	private Vector3 GetHumanSafePosition(){
		Vector3 position = Vector3.zero;

		// The integer overload excludes the upper bound, so random is 1 to 9 and every case is
		// covered.
		int random = Random.Range (1, 10);

		switch (random) {
		case 1:
			position = new Vector3 (0.7f, 0.3f, 0);
			break;
		case 2:
			position = new Vector3 (1.0f, 0.44f, 0);
			break;
		case 3:
			position = new Vector3 (1.2f, 0.44f, 0);
			break;
		case 4:
			position = new Vector3 (1.2f, 0.5f, 0);
			break;
		case 5:
			position = new Vector3 (0.85f, 0.12f, 0);
			break;
		case 6:
			position = new Vector3 (0.85f, 0.3f, 0);
			break;
		case 7:
			position = new Vector3 (0.9f, 0.2f, 0);
			break;
		case 8:
			position = new Vector3 (0.85f, 0.2f, 0);
			break;
		case 9:
			position = new Vector3 (1.3f, 0.5f, 0);
			break;
		}

		return position;
	}
}
