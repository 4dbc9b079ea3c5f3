using UnityEngine;

public class BlindTilt : MonoBehaviour {

	public float degreesOfRotation;
	
	// Use this for initialization
	void Start () {
		foreach(Transform child in transform)
		{
			// Sets world rotation, so every child gets the same tilt whatever the parent's
			// orientation.
			child.transform.eulerAngles = new Vector3(degreesOfRotation, 0f, 0f);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
