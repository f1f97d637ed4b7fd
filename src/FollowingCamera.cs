using UnityEngine;

/*
This camera keeps the offset to the target that it had at start.
The position is smoothed with SmoothDamp towards the target position plus that offset.
*/

[System.Serializable]
public class FollowingCamera : MonoBehaviour {

	/// <summary>
	/// The offset to the target is measured once in Start and kept for the whole session.
	/// </summary>
	public Transform target;
	public float smoothTime = 0.3f;
	
	private Vector3 velocity = Vector3.zero;
	
	private Vector3 initialPosition;
	
	//At start the camera offset to the target is stored
	void Start()
	{
		initialPosition = transform.position - target.position;
	}
	
	void Update () {
		
		Vector3 destination = new Vector3(target.position.x + initialPosition.x, target.position.y + initialPosition.y, target.position.z + initialPosition.z);
		// velocity persists across frames because SmoothDamp reads and rewrites it on each call.
		transform.position = Vector3.SmoothDamp (transform.position, destination, ref velocity, smoothTime);
		
	}
}
