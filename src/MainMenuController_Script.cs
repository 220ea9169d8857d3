/*
 * Runs the main menu. It switches the audio to the menu music, quits on Escape and loads the level
 * scene from StartGame. It also keeps an endless chain of two coroutines that take a
 * random-coloured car from the pool for the left lane, then the right lane, and so on.
 */
using UnityEngine;
using System.Collections;

public class MainMenuController_Script : MonoBehaviour {

	private float waitSeconds;

	private void Start () {

		/* Play the Menu Background Music */
		AudioController_Script.instance.StopAllSounds();
		AudioController_Script.instance.PlaySound("EntranceBackgroundMusic");

		/* For Activation/Deactivation of Car Object Pool, used only for Main Menu */
		waitSeconds = 1f;
		// waitSeconds starts at 1 so the first left car appears after one second. SpawnLeftCars
		// then raises it to 2, so every later wait in either coroutine is two seconds.
		StartCoroutine (SpawnLeftCars ());
	}

	/* Application Quit */
	private void Update () {

		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
	}

	public void StartGame(){
		Application.LoadLevel ("Level_Scene");
	}



	private IEnumerator SpawnLeftCars () {
		yield return new WaitForSeconds (waitSeconds);

		waitSeconds = 2f;

		// Random.Range with int arguments excludes the maximum, so this gives 1 to 5 and one of
		// the five cases always runs.
		int randomNumber = Random.Range (1, 6);
		switch (randomNumber) {
	
		case 1:
			ObjectPooler_Script.instance.GetObjectFromPooler ("leftRedCar");
			break;
	
		case 2:
			ObjectPooler_Script.instance.GetObjectFromPooler ("leftBlueCar");
			break;
	
		case 3:
			ObjectPooler_Script.instance.GetObjectFromPooler ("leftGreenCar");
			break;
	
		case 4:
			ObjectPooler_Script.instance.GetObjectFromPooler ("leftVioletCar");
			break;
	
		case 5:
			ObjectPooler_Script.instance.GetObjectFromPooler ("leftYellowCar");
			break;
		}
		
		// Each coroutine starts the other after it spawns, so left and right cars alternate until
		// the scene is unloaded.
		StartCoroutine (SpawnRightCars ());
	}

	private IEnumerator SpawnRightCars () {
		yield return new WaitForSeconds (waitSeconds);

		int randomNumber = Random.Range (1, 6);
		switch (randomNumber) {
	
		case 1:
			ObjectPooler_Script.instance.GetObjectFromPooler ("rightRedCar");
			break;
	
		case 2:
			ObjectPooler_Script.instance.GetObjectFromPooler ("rightBlueCar");
			break;
	
		case 3:
			ObjectPooler_Script.instance.GetObjectFromPooler ("rightGreenCar");
			break;
	
		case 4:
			ObjectPooler_Script.instance.GetObjectFromPooler ("rightVioletCar");
			break;
	
		case 5:
			ObjectPooler_Script.instance.GetObjectFromPooler ("rightYellowCar");
			break;
		}
		
		StartCoroutine (SpawnLeftCars ());
	}

}  // class
