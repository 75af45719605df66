// Stand-in for the third-party car-physics asset, which no registry serves: only the two classes
// and members that the race menu uses.
using UnityEngine;

/// <summary>
/// Drives the car; the race menu turns it off while paused.
/// </summary>
public class RCCCarControllerV2 : MonoBehaviour { }

/// <summary>
/// Follows the car at a distance behind it and a height above it.
/// </summary>
public class RCCCarCamera : MonoBehaviour {
	public float distance;
	public float height;
}
