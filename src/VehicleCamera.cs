using UnityEngine;

/// <summary>
/// The level's follow camera. UINController's view button and LevelFailScript's camera zones set its
/// framing; the water trigger turns it off, so the view stops following the truck.
/// </summary>
public class VehicleCamera : MonoBehaviour {

	// The target we are following
	public Transform target;
	// The downward pitch in degrees at which the camera looks at the target; 90 is straight above it
	public float Angle = 20;
	/// <summary>
	/// Degrees added to the target's yaw: 0 is behind it, 180 in front of it looking back, 90 and -90
	/// at either side.
	/// </summary>
	public float yRotation;
	// How far the point looked at is above the target's position
	public float height = 1;
	// How far the camera stands from that point
	public float distance = 10;

	/// <summary>
	/// LateUpdate runs after the target has moved this frame, so the camera uses its final
	/// position. The defaults are the view that the camera button's cycle returns to last.
	/// </summary>
	void LateUpdate () {
		// Early out if we don't have a target
		if (!target)
			return;

		var lookAt = target.position + Vector3.up * height;
		var angles = new Vector3 (Angle, target.eulerAngles.y + yRotation, 0);

		// Stand distance meters back along the view and look at the point
		transform.position = lookAt - Quaternion.Euler (angles.x, angles.y, angles.z) * Vector3.forward * distance;
		transform.eulerAngles = angles;
	}
}
