/*
 * Slides the object toward the world point of the latest left click at five units per second.
 */
using UnityEngine;

public class Controller : MonoBehaviour {

	private Vector2 targetPosition;

	void Start () {
		targetPosition = transform.position;
	}

	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			// Assigning to a Vector2 drops the z coordinate.
			targetPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}

		transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * 5f);
	}
}
