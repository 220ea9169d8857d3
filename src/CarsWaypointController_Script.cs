/*
 * Holds inspector-set waypoint positions for a left and a right route, each with five numbered
 * points plus an exit and a goal, and a free flag for each numbered point. Other code reads
 * positions through the getters and claims or releases a point by setting its flag. The setters
 * overwrite a flag without checking its current value, so testing a flag and then setting it is
 * left to the caller.
 */
using UnityEngine;

public class CarsWaypointController_Script : MonoBehaviour {

    /// <summary>
    /// Awake assigns this every time, so a newer copy replaces the older one; nothing is destroyed
    /// or kept across scenes.
    /// </summary>
    public static CarsWaypointController_Script instance;

    /// <summary>
    /// These positions are only returned, never changed by this code.
    /// </summary>
    [SerializeField]
    private Vector3 pointOneLeft, pointTwoLeft, pointThreeLeft, pointFourLeft, pointFiveLeft, 
                                    pointExitLeft, pointGoalLeft;

    [SerializeField]
    private Vector3 pointOneRight, pointTwoRight, pointThreeRight, pointFourRight, pointFiveRight,
                                    pointExitRight, pointGoalRight;

    /// <summary>
    /// One flag per numbered point; exit and goal points have no flag.
    /// </summary>
    private bool isRightPointOneAvailable, isRightPointTwoAvailable, isRightPointThreeAvailable,
        isRightPointFourAvailable, isRightPointFiveAvailable;

    private bool isLeftPointOneAvailable, isLeftPointTwoAvailable, isLeftPointThreeAvailable,
    isLeftPointFourAvailable, isLeftPointFiveAvailable;


   

	// Use this for initialization
	void Awake () {
        instance = this;
        // Every flag starts true, so all ten numbered points are free each time this object wakes.
        isRightPointOneAvailable = isRightPointTwoAvailable = isRightPointThreeAvailable = isRightPointFourAvailable = isRightPointFiveAvailable
            = isLeftPointOneAvailable = isLeftPointTwoAvailable = isLeftPointThreeAvailable = isLeftPointFourAvailable = isLeftPointFiveAvailable = true;
    }


    /// <summary>
    /// Vector3 is a struct, so changing a returned position does not move the stored waypoint.
    /// </summary>
    public Vector3 GetLeftPointExit()
    {
        return pointExitLeft;
    }

    public Vector3 GetLeftPointGoal()
    {
        return pointGoalLeft;
    }

    public Vector3 GetLeftPointOne()
    {
        return pointOneLeft;
    }

    public Vector3 GetLeftPointTwo()
    {
        return pointTwoLeft;
    }

    public Vector3 GetLeftPointThree()
    {
        return pointThreeLeft;
    }

    public Vector3 GetLeftPointFour()
    {
        return pointFourLeft;
    }

    public Vector3 GetLeftPointFive() {
        return pointFiveLeft;
    }
    

    public Vector3 GetRightPointExit()
    {
        return pointExitRight;
    }

    public Vector3 GetRightPointGoal()
    {
        return pointGoalRight;
    }

    public Vector3 GetRightPointOne()
    {
        return pointOneRight;
    }

    public Vector3 GetRightPointTwo()
    {
        return pointTwoRight;
    }

    public Vector3 GetRightPointThree()
    {
        return pointThreeRight;
    }

    public Vector3 GetRightPointFour()
    {
        return pointFourRight;
    }

    public Vector3 GetRightPointFive()
    {
        return pointFiveRight;
    }


    /// <summary>
    /// Each getter returns the current flag, which changes only through its setter or Awake.
    /// </summary>
    public bool GetIsRightPointOneAvailable()
    {
        return isRightPointOneAvailable;
    }
    public bool GetIsRightPointTwoAvailable()
    {
        return isRightPointTwoAvailable;
    }
    public bool GetIsRightPointThreeAvailable()
    {
        return isRightPointThreeAvailable;
    }
    public bool GetIsRightPointFourAvailable()
    {
        return isRightPointFourAvailable;
    }
    public bool GetIsRightPointFiveAvailable()
    {
        return isRightPointFiveAvailable;
    }

    /// <summary>
    /// False marks the point taken and true frees it; setting false on a point that is already
    /// false succeeds with no sign of the clash.
    /// </summary>
    public void SetIsRightPointOneAvailable(bool isAvailable)
    {
        isRightPointOneAvailable = isAvailable;
    }
    public void SetIsRightPointTwoAvailable(bool isAvailable)
    {
        isRightPointTwoAvailable = isAvailable;
    }
    public void SetIsRightPointThreeAvailable(bool isAvailable)
    {
        isRightPointThreeAvailable = isAvailable;
    }
    public void SetIsRightPointFourAvailable(bool isAvailable)
    {
        isRightPointFourAvailable = isAvailable;
    }
    public void SetIsRightPointFiveAvailable(bool isAvailable)
    {
        isRightPointFiveAvailable = isAvailable;
    }


    public bool GetIsLeftPointOneAvailable()
    {
        return isLeftPointOneAvailable;
    }
    public bool GetIsLeftPointTwoAvailable()
    {
        return isLeftPointTwoAvailable;
    }
    public bool GetIsLeftPointThreeAvailable()
    {
        return isLeftPointThreeAvailable;
    }
    public bool GetIsLeftPointFourAvailable()
    {
        return isLeftPointFourAvailable;
    }
    public bool GetIsLeftPointFiveAvailable()
    {
        return isLeftPointFiveAvailable;
    }

    /// <summary>
    /// Left setters mirror the right ones; each touches only its own flag, so the two routes never
    /// affect each other.
    /// </summary>
    public void SetIsLeftPointOneAvailable(bool isAvailable)
    {
        isLeftPointOneAvailable = isAvailable;
    }
    public void SetIsLeftPointTwoAvailable(bool isAvailable)
    {
        isLeftPointTwoAvailable = isAvailable;
    }
    public void SetIsLeftPointThreeAvailable(bool isAvailable)
    {
        isLeftPointThreeAvailable = isAvailable;
    }
    public void SetIsLeftPointFourAvailable(bool isAvailable)
    {
        isLeftPointFourAvailable = isAvailable;
    }
    public void SetIsLeftPointFiveAvailable(bool isAvailable)
    {
        isLeftPointFiveAvailable = isAvailable;
    }



}
