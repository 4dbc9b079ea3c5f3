/*
 * While hovered, shows a label beside the object and turns on its halo. It also points the
 * player's ZoomEffect at the object's x and z and view distance, allowing zoom unless the object
 * is a bed. Clicking a bed loads the next level. Other clicks toggle pauseTime between 0 and 20
 * and copy it to ZoomEffect, and the first click also plays the narration. Once HasClickedOnce is
 * set, hovering no longer shows the label. Leaving turns off the halo, the zoom permission and the
 * label.
 */
using UnityEngine;

public class Highlight : MonoBehaviour {

	public float objectViewDistance;
	public string mouseOverIdentifier;
	public float hTextShift;
	public float vTextShift;

	public float pauseTime = 5f;

	private bool onMouseOver = false;

	public string levelToLoadNext;
	public bool isBed;

	public AudioClip narrationClip;

	public bool HasClickedOnce;

	private Camera cam;

	private AudioSource narrationSource;

	private GameObject player;

	// Use this for initialization
	void Start () {
		this.player = GameObject.Find("Player");
		this.narrationSource = this.gameObject.AddComponent<AudioSource>();
		this.narrationSource.clip = this.narrationClip;
		this.cam = Camera.main;
		// Overriding the inspector value means the first non-bed click takes the zero branch and
		// sets 20.
		this.pauseTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnGUI()
	{
		if(onMouseOver)
		{
			var objPos = cam.WorldToScreenPoint(gameObject.transform.position);
			// GUI coordinates run down from the top, so screen y is flipped against Screen.height.
			GUI.Label(new Rect(objPos.x + hTextShift, Screen.height - (int)objPos.y + vTextShift, 100, 100), mouseOverIdentifier);
		}	
	}

	void OnMouseOver()
	{
		if(!HasClickedOnce) onMouseOver = true;

		if(Input.GetMouseButtonDown(0))
		{
			if(isBed)
			{
				Debug.Log("test");
				Application.LoadLevel(levelToLoadNext);
			}
			else
			{
				if(this.pauseTime == 0)
				{
					this.pauseTime = 20;
					onMouseOver = false;
				}
				else
				{
					this.pauseTime = 0;
				}
				if(!HasClickedOnce)
				{
					this.player.GetComponent<ZoomEffect>().pauseTime = pauseTime;
					HasClickedOnce = true;
					narrationSource.Play();
				}
				else
				{
					this.player.GetComponent<ZoomEffect>().pauseTime = pauseTime;
				}
			}
		}

		this.player.GetComponent<ZoomEffect>().target.x = gameObject.transform.position.x;
		this.player.GetComponent<ZoomEffect>().target.z = gameObject.transform.position.z;
		this.player.GetComponent<ZoomEffect>().targetdistance = objectViewDistance;	
		if(!isBed) this.player.GetComponent<ZoomEffect>().CanZoom = true;

		//Show Halo
		Behaviour halo = (Behaviour)GetComponent("Halo");
		halo.enabled = true;
	}

	void OnMouseExit()
	{
		Behaviour halo = (Behaviour)GetComponent("Halo");
		halo.enabled = false;
		player.GetComponent<ZoomEffect>().CanZoom = false;
		onMouseOver = false;
	}

}
