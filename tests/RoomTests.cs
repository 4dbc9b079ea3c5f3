/*
 * Unit tests that rebuild the room before each case and step it with Room.Play and Room.Click,
 * then assert alpha, positions, hover output and level loads after set frame counts. The
 * constructor empties the scene through the stub's LoadLevel, releases the mouse button and parks
 * the cursor at screen point (600, 100). Time.time is not reset, so each case counts frames rather
 * than absolute seconds.
 */
using UnityEngine;
using Xunit;

public class RoomTests {
	Transform view;
	GameObject photo;

	public RoomTests () {
		Application.LoadLevel("empty");
		Input.SetMouseButton(false);
		Input.mousePosition = new Vector3(600f, 100f, 0f);
		Room.Build();
		view = GameObject.Find("Player").transform;
		photo = GameObject.Find("Photo");
	}

	[Fact]
	public void TitleCardHoldsTwoSecondsThenFades () {
		var card = GameObject.Find("Title card");
		var text = card.GetComponent<TextMesh>().font.material;
		// At 19 frames (1.9 s) the card is still opaque. At 25 frames it is partly faded. At 35
		// frames it is fully transparent and the card is hidden.
		Room.Play(19);
		Assert.Equal(1f, text.color.a);
		Room.Play(6);
		Assert.InRange(text.color.a, 0.1f, 0.9f);
		Room.Play(10);
		Assert.Equal(0f, text.color.a);
		Assert.False(card.activeSelf);
	}

	[Fact]
	public void CursorIsShown () {
		Cursor.visible = false;
		Room.Play(1);
		Assert.True(Cursor.visible);
	}

	[Fact]
	public void EverySlatGetsTheWorldTilt () {
		Room.Play(1);
		foreach (Transform slat in GameObject.Find("Blinds").transform) Assert.Equal(new Vector3(30f, 0f, 0f), slat.eulerAngles);
	}

	[Fact]
	public void MoverGoesToTheClickedPointAtFiveUnitsASecond () {
		var mover = GameObject.Find("Mover").transform;
		Room.Play(5);
		Assert.Equal(new Vector3(0f, -1f, 0f), mover.position);
		Room.Click(null);
		// One 0.1 s click frame at 5 units/s moves the mover 0.5. The target x is 3, which is
		// camera x 1 plus (600 − 400) × 0.01, and five of the next ten frames reach it.
		Assert.Equal(new Vector3(0.5f, -1f, 0f), mover.position);
		Room.Play(10);
		Assert.Equal(new Vector3(3f, -1f, 0f), mover.position);
	}

	[Fact]
	public void HoverShowsTheNameAndHaloUntilTheMouseLeaves () {
		var output = new System.IO.StringWriter();
		System.Console.SetOut(output);
		Room.Play(1, photo);
		// The x of 610 is the photo's screen x of 600, from (3 − 1) × 100 + 400, plus hTextShift
		// 10.
		Assert.Equal("label \"Photo\" at (610, 280)", output.ToString().Trim());
		Assert.True(photo.GetComponent<Halo>().enabled);
		output.GetStringBuilder().Clear();
		Room.Play(1);
		Assert.Empty(output.ToString());
		Assert.False(photo.GetComponent<Halo>().enabled);
		Assert.False(view.GetComponent<ZoomEffect>().CanZoom);
	}

	[Fact]
	public void InspectZoomsInHoldsThenReturns () {
		var zoom = view.GetComponent<ZoomEffect>();
		Room.Click(null);
		var narration = photo.GetComponent<AudioSource>();
		Assert.Equal(new Vector3(1f, 1f, 1f), view.position);
		Room.Click(photo);
		Assert.True(narration.isPlaying);
		Assert.Equal(20f, zoom.pauseTime);
		Room.Play(15);
		var zoomedIn = view.position;
		Assert.True(Mathf.Abs(zoomedIn.x - 3f) <= 1f && Mathf.Abs(zoomedIn.z - 4f) <= 1f);
		Room.Play(190);
		Assert.Equal(zoomedIn, view.position);
		// Down is true only on the first of these 20 frames, while held stays true throughout.
		Input.SetMouseButton(true);
		Room.Play(20);
		Assert.Equal(zoomedIn, view.position);
		Input.SetMouseButton(false);
		Room.Play(80);
		Assert.Equal(1f, view.position.x, 0.01f);
		Assert.Equal(1f, view.position.z, 0.01f);
		// The stub never clears isPlaying, so it is reset here before the second click.
		narration.isPlaying = false;
		Room.Click(photo);
		Assert.Equal(0f, zoom.pauseTime);
		Assert.False(narration.isPlaying);
	}

	[Fact]
	public void BedLoadsTheNextLevelWithoutZooming () {
		// Loading the level empties the scene, but the view field still refers to the old Player
		// transform.
		Room.Click(GameObject.Find("Bed"));
		Assert.Equal("Day 2", Application.loadedLevelName);
		Assert.False(view.GetComponent<ZoomEffect>().CanZoom);
	}
}
