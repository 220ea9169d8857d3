using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Runs Level_Scene: it starts the music, spawns cars and pedestrians on both sides, holds the
/// player's go/stop commands, the waiting counts and the score, and ends the game.
/// </summary>
public class GameController_Script : MonoBehaviour {

	public static GameController_Script instance;

	[SerializeField]
	private Text scoreText;

	[SerializeField]
	private GameObject gameOverPanel;

	[SerializeField]
	private Text gameOverReasonText;

	[SerializeField]
	private GameObject humanHitEffectPrefab, leftCarCrashEffectPrefab, rightCarCrashEffectPrefab;

	private static readonly string[] colours = { "Red", "Blue", "Green", "Violet", "Yellow" };

	/* Achievement unlocked when the score passes each hundred, from 100 to 500 */
	private static readonly string[] scoreAchievements = {
		TheCityTrafficConstants.achievement_score_100, TheCityTrafficConstants.achievement_score_200,
		TheCityTrafficConstants.achievement_score_300, TheCityTrafficConstants.achievement_score_400,
		TheCityTrafficConstants.achievement_score_500
	};

	private int score;
	private bool isGameOver;
	private string gameOverReason;

	private bool leftCarShouldGo, rightCarShouldGo, leftPedestrianShouldGo, rightPedestrianShouldGo;

	private int leftCarCount, rightCarCount, leftHumanCount, rightHumanCount;

	private void Awake () {
		instance = this;
	}

	private void Start () {

		/* Play the Game Background Music */
		AudioController_Script.instance.StopAllSounds();
		AudioController_Script.instance.PlaySound("GameBackgroundMusic");

		/* Spawn cars and pedestrians on alternating sides */
		// A car takes at most 5 s to reach its place in the queue, and it is counted only when it
		// arrives. Six seconds between spawns on one side keep the count true, so no sixth car comes.
		StartCoroutine (Spawn ("Car", 3f));
		StartCoroutine (Spawn ("Human", 3f));
	}


	/*****************************************************
	 * Spawns a random colour's car or human from the pool,
	 * left and right in turn, while that side has fewer
	 * than five waiting and the game is not over
	 *****************************************************/
	private IEnumerator Spawn (string kind, float waitSeconds) {
		bool isLeftTurn = true;

		while (!isGameOver) {
			yield return new WaitForSeconds (waitSeconds);

			int waitingCount;
			if (kind == "Car")
				waitingCount = isLeftTurn ? leftCarCount : rightCarCount;
			else
				waitingCount = isLeftTurn ? leftHumanCount : rightHumanCount;

			if (!isGameOver && waitingCount < 5) {
				ObjectPooler_Script.instance.GetObjectFromPooler ((isLeftTurn ? "left" : "right") + colours [Random.Range (0, colours.Length)] + kind);
			}
			isLeftTurn = !isLeftTurn;
		}
	} // Spawn()


	public bool GetIsGameOver () {
		return isGameOver;
	}

	/* The player's go/stop commands, set by the level's buttons */
	public bool GetLeftCarShouldGo () {
		return leftCarShouldGo;
	}
	public void SetLeftCarShouldGo (bool shouldGo) {
		leftCarShouldGo = shouldGo;
	}

	public bool GetRightCarShouldGo () {
		return rightCarShouldGo;
	}
	public void SetRightCarShouldGo (bool shouldGo) {
		rightCarShouldGo = shouldGo;
	}

	public bool GetLeftPedestrianShouldGo () {
		return leftPedestrianShouldGo;
	}
	public void SetLeftPedestrianShouldGo (bool shouldGo) {
		leftPedestrianShouldGo = shouldGo;
	}

	public bool GetRightPedestrianShouldGo () {
		return rightPedestrianShouldGo;
	}
	public void SetRightPedestrianShouldGo (bool shouldGo) {
		rightPedestrianShouldGo = shouldGo;
	}

	/* How many cars wait in each side's queue, and how many pedestrians wait on each side */
	public void AddLeftCarCount () {
		leftCarCount++;
	}
	public void ReduceLeftCarCount () {
		leftCarCount--;
	}

	public void AddRightCarCount () {
		rightCarCount++;
	}
	public void ReduceRightCarCount () {
		rightCarCount--;
	}

	public void AddLeftHumanCount () {
		leftHumanCount++;
	}
	public void ReduceLeftHumanCount () {
		leftHumanCount--;
	}

	public void AddRightHumanCount () {
		rightHumanCount++;
	}
	public void ReduceRightHumanCount () {
		rightHumanCount--;
	}


	/*****************************************************
	 * Adds to the score and shows it; passing each
	 * hundred up to 500 levels up once
	 *****************************************************/
	public void AddScore (int scoreToAdd) {
		int previousScore = score;
		score += scoreToAdd;
		scoreText.text = "Score: " + score;

		// Scores come in fives and tens, so a mark is passed rather than landed on.
		for (int level = 1; level <= scoreAchievements.Length; level++) {
			if (previousScore < level * 100 && score >= level * 100) {
				AudioController_Script.instance.PlaySound ("LevelUp");
				Social.ReportProgress (scoreAchievements [level - 1], 100, (bool success) => { });
			}
		}
	} // AddScore()


	public void SetGameOverReason (string reason) {
		gameOverReason = reason;
	}

	/*****************************************************
	 * Ends the game once, however many cars call it
	 *****************************************************/
	public void GameOver () {
		if (isGameOver)
			return;

		/* Every car and pedestrian halts */
		isGameOver = true;

		Social.ReportScore (score, TheCityTrafficConstants.leaderboard_top_scores, (bool success) => { });
		AdsController_Script.instance.ShowInterstitialAdTrigger ();

		StartCoroutine (ShowGameOverScreen ());
	} // GameOver()

	private IEnumerator ShowGameOverScreen () {
		// The wait lets the hit or crash sound that the car has just played be heard.
		yield return new WaitForSeconds (0.5f);

		AudioController_Script.instance.StopAllSounds ();
		AudioController_Script.instance.PlaySound ("GameOverMusic");

		gameOverReasonText.text = gameOverReason;
		gameOverPanel.SetActive (true);
	} // ShowGameOverScreen()


	/* Effects, shown where the hit or crash happened */
	public void HumanHitEffects (Vector3 position) {
		Instantiate (humanHitEffectPrefab, position, Quaternion.identity);
	}

	public void LeftCarCrashedEffects (Vector2 position) {
		Instantiate (leftCarCrashEffectPrefab, position, Quaternion.identity);
	}

	public void RightCarCrashedEffects (Vector2 position) {
		Instantiate (rightCarCrashEffectPrefab, position, Quaternion.identity);
	}


	/* The game-over panel's button */
	public void BackToMenu () {
		Application.LoadLevel ("MainMenu_Scene");
	}

} // class
