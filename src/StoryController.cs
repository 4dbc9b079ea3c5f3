/*
 * Shows a title card on start and, two seconds later, fades its text alpha by Time.deltaTime each
 * frame, so about one second, before hiding the card.
 */
using UnityEngine;

public class StoryController : MonoBehaviour {	

	public int currentDay;
	private bool titleFade;
	public GameObject titleCard;
	public TextMesh titleText;

	// Use this for initialization
	void Start () {
		init();
	}
	
	public void init()
	{
		currentDay = 0;
		titleFade = false;
		displayTitleCard();
	}

	public void displayTitleCard()
	{
		titleCard.SetActive(true);
		titleText.font.material.color = Color.white;
		Invoke("hideTitleCard", 2f);
	}

	public void hideTitleCard()
	{
		titleFade = true;		
	}

	// Update is called once per frame
	void Update () {

		if(titleFade)
		{
			Color fade;
			Color current = titleText.font.material.color;
			// Ending once alpha is below one frame's decrement keeps it from going negative.
			if(current.a < Time.deltaTime)
			{
				titleText.font.material.color = new Color(0f, 0f, 0f, 0f);
				titleFade = false;
				titleCard.SetActive(false);
			}
			else
			{
				fade = new Color(1f, 1f, 1f, 1f);
				fade.a = titleText.font.material.color.a - Time.deltaTime;
				titleText.font.material.color = fade;
			}
		}

	}
}
