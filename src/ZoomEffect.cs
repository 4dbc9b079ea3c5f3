/*
 * Moves the player toward a spot set by Highlight and back again. A click while CanZoom is set
 * locks the target and distance, then each frame closes 10% of the gap until both x and z are
 * within that distance. With the button up and pauseTime seconds past the last approach step, it
 * eases back to startPos. Height is always pinned at 1.
 */
using UnityEngine;

public class ZoomEffect : MonoBehaviour {

	public bool CanZoom = false;

	public bool CanZoom4REEL = false;

	public Vector3 target;
	private Vector3 lockedTarget;

	private const float lerpTime = 0.1f;

	public float pauseTime;
	private float startTime;

	public float targetdistance;
	private float lockedTargetDistance;
	private Vector3 startPos = new Vector3(1.0f, 1.03f, 1f);

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if(CanZoom && Input.GetMouseButtonDown(0))
		{
			CanZoom4REEL = true;
			lockedTarget = target;
			lockedTargetDistance = targetdistance;
		}

	    if(CanZoom4REEL && (Mathf.Abs(gameObject.transform.position.x - lockedTarget.x) > lockedTargetDistance ||
	   		Mathf.Abs(gameObject.transform.position.z - lockedTarget.z) > lockedTargetDistance))
		{
			// Reset on every approach step, so the pause counts from arrival.
			startTime = Time.time;
			lockedTarget.y = 1.0f;
			gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, lockedTarget, lerpTime);
		}
		else if(!Input.GetMouseButton(0) && Time.time - startTime > pauseTime)
		{
			CanZoom4REEL = false;

			if(Mathf.Abs(gameObject.transform.position.x - startPos.x) > 0.01f ||
				Mathf.Abs(gameObject.transform.position.z - startPos.z) > 0.01)
				{
					lockedTarget.y = 1.0f;
				}
					
			gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, startPos, lerpTime);
		}

		Vector3 v3T = this.transform.position;
		v3T.y = 1.0f;
		this.transform.position = v3T;

	}
}
