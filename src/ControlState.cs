using System;
using UnityEngine;


// Is the current state of the touch input handling
[System.Serializable]
public enum ControlState
{
    // universal (and least priority) states
	WaitingForFirstTouch,
	/// <summary>
	/// Listed first as the lowest priority states, under the 1 finger and camera states.
	/// </summary>
	WaitingForSecondTouch,
	
	// 1 finger only
	MovingCharacter,

	// these are not exclusive
	WaitingForMovement,
	/// <summary>
	/// Zooming and rotating can run together during one gesture.
	/// </summary>
	ZoomingCamera,
	RotatingCamera,
	
	// special situation: all fingers are up again, waiting for any finger to press down again
	WaitingForNoFingers,
}
