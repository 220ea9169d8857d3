/*
 * Keeps pre-built, inactive copies of twenty prefabs (left and right cars and humans, in five
 * colours each) and hands them out by name. Awake publishes the instance and fills every list with
 * five deactivated clones. GetObjectFromPooler maps the name to a list and reactivates the first
 * inactive clone. Only when all are in use does it instantiate another and append it, so lists
 * grow but never shrink. Pooled objects go back to the pool just by deactivating themselves, as
 * the car and human scripts do at their exit point.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPooler_Script : MonoBehaviour {

	/// <summary>
	/// Number of clones built per prefab at start-up; with twenty prefabs, 5 gives 100 objects
	/// before play begins.
	/// </summary>
	private int initialCountOfObjects;	

	/*============== GameObjects Prefabs ==============*/

	/* Left Lanes Car Prefabs */
 	[SerializeField] GameObject leftRedCarPrefab;	
	/// <summary>
	/// Prefab fields are private but serialized, so they are filled in the Unity Inspector; an
	/// unassigned one would make its Instantiate calls fail.
	/// </summary>
	[SerializeField] GameObject leftBlueCarPrefab;	
	[SerializeField] GameObject leftGreenCarPrefab;	
	[SerializeField] GameObject leftVioletCarPrefab;	
	[SerializeField] GameObject leftYellowCarPrefab;	

	/* Left Lanes Human Prefabs */
	[SerializeField] GameObject leftRedHumanPrefab;	
	[SerializeField] GameObject leftBlueHumanPrefab;	
	[SerializeField] GameObject leftGreenHumanPrefab;	
	[SerializeField] GameObject leftVioletHumanPrefab;	
	[SerializeField] GameObject leftYellowHumanPrefab;

	/* Right Lanes Car Prefabs */
	[SerializeField] GameObject rightRedCarPrefab;	
	[SerializeField] GameObject rightBlueCarPrefab;	
	[SerializeField] GameObject rightGreenCarPrefab;	
	[SerializeField] GameObject rightVioletCarPrefab;	
	[SerializeField] GameObject rightYellowCarPrefab;	

	/* Right Lanes Human Prefabs */
	[SerializeField] GameObject rightRedHumanPrefab;	
	[SerializeField] GameObject rightBlueHumanPrefab;	
	[SerializeField] GameObject rightGreenHumanPrefab;	
	[SerializeField] GameObject rightVioletHumanPrefab;	
	[SerializeField] GameObject rightYellowHumanPrefab;


	/* Pooled objects list (for the Left Lanes) */
	private List<GameObject> leftRedCarList;
	/// <summary>
	/// One list per prefab holds every clone ever made of it, active or not; membership is the only
	/// record of what the pool owns.
	/// </summary>
	private List<GameObject> leftBlueCarList;
	private List<GameObject> leftGreenCarList;
	private List<GameObject> leftVioletCarList;
	private List<GameObject> leftYellowCarList;

	/* Pooled objects list left human */
	private List<GameObject> leftRedHumanList;
	private List<GameObject> leftBlueHumanList;
	private List<GameObject> leftGreenHumanList;
	private List<GameObject> leftVioletHumanList;
	private List<GameObject> leftYellowHumanList;
	
	/* Pooled objects list (for the Right Lanes) */
	private List<GameObject> rightRedCarList;
	private List<GameObject> rightBlueCarList;
	private List<GameObject> rightGreenCarList;
	private List<GameObject> rightVioletCarList;
	private List<GameObject> rightYellowCarList;
	
	/* Pooled objects list right human */
	private List<GameObject> rightRedHumanList;
	private List<GameObject> rightBlueHumanList;
	private List<GameObject> rightGreenHumanList;
	private List<GameObject> rightVioletHumanList;
	private List<GameObject> rightYellowHumanList;

	/* Singleton of this Class */
	public static ObjectPooler_Script instance;

	/* Object Pooler Awake */
	private void Awake () {
		
		// Set in Awake so that scripts calling ObjectPooler_Script.instance from their Start, such
		// as the menu controller, find it ready; a second pooler would overwrite it.
		instance = this;
		
		InstantiateObjects();
	} // Awake()
	


	/* This will create all the objects which will be used on the game */
	private void InstantiateObjects(){
		
		// Changing this value only affects the first fill; GetObjectFromPooler still grows lists
		// on demand past it.
		initialCountOfObjects = 5;
		
		leftRedCarList = new List<GameObject>();
		leftBlueCarList = new List<GameObject>();
		leftGreenCarList = new List<GameObject>();
		leftVioletCarList = new List<GameObject>();
		leftYellowCarList = new List<GameObject>();
		
		leftRedHumanList = new List<GameObject>();
		leftBlueHumanList = new List<GameObject>();
		leftGreenHumanList = new List<GameObject>();
		leftVioletHumanList = new List<GameObject>();
		leftYellowHumanList = new List<GameObject>();
		
		rightRedCarList = new List<GameObject>();
		rightBlueCarList = new List<GameObject>();
		rightGreenCarList = new List<GameObject>();
		rightVioletCarList = new List<GameObject>();
		rightYellowCarList = new List<GameObject>();
		
		rightRedHumanList = new List<GameObject>();
		rightBlueHumanList = new List<GameObject>();
		rightGreenHumanList = new List<GameObject>();
		rightVioletHumanList = new List<GameObject>();
		rightYellowHumanList = new List<GameObject>();
		

		// Counts from 1 to initialCountOfObjects inclusive, so each list ends with exactly that
		// many clones.
		for(int cnt = 1; cnt <= initialCountOfObjects; cnt++){
			
			/* Left Cars Pool */	
			GameObject LRC = (GameObject)Instantiate(leftRedCarPrefab);	
			leftRedCarList.Add(LRC);
			// Deactivating right after creation is what marks a clone as free, because the lookup
			// below treats any inactive object as available.
			LRC.SetActive(false);
			
			GameObject LBC = (GameObject)Instantiate(leftBlueCarPrefab);	
			leftBlueCarList.Add(LBC);
			LBC.SetActive(false);
			
			GameObject LGC = (GameObject)Instantiate(leftGreenCarPrefab);	
			leftGreenCarList.Add(LGC);
			LGC.SetActive(false);
			
			GameObject LVC = (GameObject)Instantiate(leftVioletCarPrefab);	
			leftVioletCarList.Add(LVC);
			LVC.SetActive(false);
			
			GameObject LYC = (GameObject)Instantiate(leftYellowCarPrefab);	
			leftYellowCarList.Add(LYC);
			LYC.SetActive(false);
			
			/* Left Human Pool */
			GameObject LRH = (GameObject)Instantiate(leftRedHumanPrefab);	
			leftRedHumanList.Add(LRH);
			LRH.SetActive(false);
			
			GameObject LBH = (GameObject)Instantiate(leftBlueHumanPrefab);	
			leftBlueHumanList.Add(LBH);
			LBH.SetActive(false);
			
			GameObject LGH = (GameObject)Instantiate(leftGreenHumanPrefab);	
			leftGreenHumanList.Add(LGH);
			LGH.SetActive(false);
			
			GameObject LVH = (GameObject)Instantiate(leftVioletHumanPrefab);	
			leftVioletHumanList.Add(LVH);
			LVH.SetActive(false);
			
			GameObject LYH = (GameObject)Instantiate(leftYellowHumanPrefab);	
			leftYellowHumanList.Add(LYH);
			LYH.SetActive(false);


			/* Right Cars Pool */
			GameObject RRC = (GameObject)Instantiate(rightRedCarPrefab);
			rightRedCarList.Add(RRC);
			RRC.SetActive(false);

			GameObject RBC = (GameObject)Instantiate(rightBlueCarPrefab);
			rightBlueCarList.Add(RBC);
			RBC.SetActive(false);

			GameObject RGC = (GameObject)Instantiate(rightGreenCarPrefab);
			rightGreenCarList.Add(RGC);
			RGC.SetActive(false);

			GameObject RVC = (GameObject)Instantiate(rightVioletCarPrefab);
			rightVioletCarList.Add(RVC);
			RVC.SetActive(false);

			GameObject RYC = (GameObject)Instantiate(rightYellowCarPrefab);
			rightYellowCarList.Add(RYC);
			RYC.SetActive(false);

			/* Right Human Pool */
			GameObject RRH = (GameObject)Instantiate(rightRedHumanPrefab);
			rightRedHumanList.Add(RRH);
			RRH.SetActive(false);

			GameObject RBH = (GameObject)Instantiate(rightBlueHumanPrefab);
			rightBlueHumanList.Add(RBH);
			RBH.SetActive(false);

			GameObject RGH = (GameObject)Instantiate(rightGreenHumanPrefab);
			rightGreenHumanList.Add(RGH);
			RGH.SetActive(false);

			GameObject RVH = (GameObject)Instantiate(rightVioletHumanPrefab);
			rightVioletHumanList.Add(RVH);
			RVH.SetActive(false);

			GameObject RYH = (GameObject)Instantiate(rightYellowHumanPrefab);
			rightYellowHumanList.Add(RYH);
			RYH.SetActive(false);
		}		
	} // InstantiateObjects()
	

	/* Accessor for the Pooled Objects */
	public GameObject GetObjectFromPooler(string objectType){
		
		// chosenList stays null unless objectType matches one of the twenty cases below.
		List<GameObject> chosenList = null;
		GameObject resultGameObject = null;

		// objectType must be one of these exact twenty names. Any other string leaves chosenList
		// null, and the loop below throws on chosenList.Count.
		switch (objectType) {
	
		case "leftRedCar":
			chosenList = leftRedCarList;
			break;
	
		case "leftGreenCar":
			chosenList = leftGreenCarList;
			break;
	
		case "leftBlueCar":
			chosenList = leftBlueCarList;
			break;
	
		case "leftVioletCar":
			chosenList = leftVioletCarList;
			break;
	
		case "leftYellowCar":
			chosenList = leftYellowCarList;
			break;

		case "leftRedHuman":
			chosenList = leftRedHumanList;
			break;
	
		case "leftGreenHuman":
			chosenList = leftGreenHumanList;
			break;
	
		case "leftBlueHuman":
			chosenList = leftBlueHumanList;
			break;
	
		case "leftVioletHuman":
			chosenList = leftVioletHumanList;
			break;
	
		case "leftYellowHuman":
			chosenList = leftYellowHumanList;
			break;
	
		case "rightRedCar":
			chosenList = rightRedCarList;
			break;
	
		case "rightGreenCar":
			chosenList = rightGreenCarList;
			break;
	
		case "rightBlueCar":
			chosenList = rightBlueCarList;
			break;
	
		case "rightVioletCar":
			chosenList = rightVioletCarList;
			break;
	
		case "rightYellowCar":
			chosenList = rightYellowCarList;
			break;
	
		case "rightRedHuman":
			chosenList = rightRedHumanList;
		break;
	
		case "rightGreenHuman":
			chosenList = rightGreenHumanList;
		break;
	
		case "rightBlueHuman":
			chosenList = rightBlueHumanList;
		break;
	
		case "rightVioletHuman":
			chosenList = rightVioletHumanList;
		break;
	
		case "rightYellowHuman":
			chosenList = rightYellowHumanList;
		break;
		}
		
    /* Go through all the objects and check which one is already deactivated */
    for( int cnt = 0; cnt < chosenList.Count; cnt++){
        /*== To get the first deactivated GameObject and Activate it ==*/
        if(!chosenList[cnt].activeInHierarchy){
            // The search takes the lowest index that is inactive. For example, if clones 0 and 1
            // of a list are active and clone 2 is inactive, clone 2 is returned.
            resultGameObject = chosenList[cnt];
            // Reactivating fires OnEnable on the clone's scripts, which is where the car and human
            // scripts reset their state and starting position.
            resultGameObject.SetActive(true);
            break;
        }
    }
		
    
    /* If all the objects are already activated, Instantiate new object */
    if(resultGameObject == null){
        // Reached only when every clone in the list is active. For example, a sixth "leftRedCar"
        // request while the first five are still on screen makes a new clone, and the list grows
        // to six.
        switch (objectType) {
	
        case "leftRedCar":
          GameObject LRC =(GameObject)Instantiate(leftRedCarPrefab);
          // Adding the new clone to its list lets later calls reuse it once it deactivates itself.
          leftRedCarList.Add(LRC);
          resultGameObject = LRC;
        break;

        case "leftBlueCar":
          GameObject LBC =(GameObject)Instantiate(leftBlueCarPrefab);
          leftBlueCarList.Add(LBC);
          resultGameObject = LBC;
        break;

        case "leftYellowCar":
          GameObject LYC =(GameObject)Instantiate(leftYellowCarPrefab);
          leftYellowCarList.Add(LYC);
          resultGameObject = LYC;
        break;
	
        case "leftVioletCar":
          GameObject LVC =(GameObject)Instantiate(leftVioletCarPrefab);
          leftVioletCarList.Add(LVC);
          resultGameObject = LVC;
        break;

        case "leftGreenCar":
          GameObject LGC =(GameObject)Instantiate(leftGreenCarPrefab);
          leftGreenCarList.Add(LGC);
          resultGameObject = LGC;
        break;

        case "leftRedHuman":
          GameObject LRH =(GameObject)Instantiate(leftRedHumanPrefab);
          leftRedHumanList.Add(LRH);
          resultGameObject = LRH;
        break;

        case "leftBlueHuman":
          GameObject LBH =(GameObject)Instantiate(leftBlueHumanPrefab);
          leftBlueHumanList.Add(LBH);
          resultGameObject = LBH;
        break;

        case "leftYellowHuman":
          GameObject LYH =(GameObject)Instantiate(leftYellowHumanPrefab);
          leftYellowHumanList.Add(LYH);
          resultGameObject = LYH;
        break;

        case "leftVioletHuman":
          GameObject LVH =(GameObject)Instantiate(leftVioletHumanPrefab);
          leftVioletHumanList.Add(LVH);
          resultGameObject = LVH;
        break;

        case "leftGreenHuman":
          GameObject LGH =(GameObject)Instantiate(leftGreenHumanPrefab);
          leftGreenHumanList.Add(LGH);
          resultGameObject = LGH;
        break;

        case "rightRedCar":
          GameObject RRC =(GameObject)Instantiate(rightRedCarPrefab);
          rightRedCarList.Add(RRC);
          resultGameObject = RRC;
        break;

        case "rightBlueCar":
          GameObject RBC =(GameObject)Instantiate(rightBlueCarPrefab);
          rightBlueCarList.Add(RBC);
          resultGameObject = RBC;
        break;

        case "rightYellowCar":
          GameObject RYC =(GameObject)Instantiate(rightYellowCarPrefab);
          rightYellowCarList.Add(RYC);
          resultGameObject = RYC;
        break;

        case "rightVioletCar":
          GameObject RVC =(GameObject)Instantiate(rightVioletCarPrefab);
          rightVioletCarList.Add(RVC);
          resultGameObject = RVC;
        break;

        case "rightGreenCar":
          GameObject RGC =(GameObject)Instantiate(rightGreenCarPrefab);
          rightGreenCarList.Add(RGC);
          resultGameObject = RGC;
        break;

        case "rightRedHuman":
          GameObject RRH =(GameObject)Instantiate(rightRedHumanPrefab);
          rightRedHumanList.Add(RRH);
          resultGameObject = RRH;
        break;

        case "rightBlueHuman":
          GameObject RBH =(GameObject)Instantiate(rightBlueHumanPrefab);
          rightBlueHumanList.Add(RBH);
          resultGameObject = RBH;
        break;

        case "rightYellowHuman":
          GameObject RYH =(GameObject)Instantiate(rightYellowHumanPrefab);
          rightYellowHumanList.Add(RYH);
          resultGameObject = RYH;
        break;

        case "rightVioletHuman":
          GameObject RVH =(GameObject)Instantiate(rightVioletHumanPrefab);
          rightVioletHumanList.Add(RVH);
          resultGameObject = RVH;
        break;

        case "rightGreenHuman":
          GameObject RGH =(GameObject)Instantiate(rightGreenHumanPrefab);
          rightGreenHumanList.Add(RGH);
          resultGameObject = RGH;
        break;
        
        }
}
// Callers get the activated or new object. The menu's spawn coroutines ignore the return value and
// rely on the object's own OnEnable to place it.
return resultGameObject;

}
} // class
