using UnityEngine;

public class WorldControl : MonoBehaviour {

	public bool LockCursor = true;
	// Use this for initialization
	void Start () {

		// The cursor stays visible because objects are picked by hovering and clicking.
		Cursor.visible = true;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(LockCursor)
		{
		}
		
	}

	private void UpdateLock()
	{
		Cursor.lockState = CursorLockMode.Locked;
	}

}
