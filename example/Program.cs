/*
 * Builds a small bedroom scene from GameObjects and components, then drives the engine by hand at
 * 0.1 s per frame and prints what changes. Main plays a fixed session: it watches the title card
 * fade, clicks empty space, hovers over and clicks the photo, waits, and clicks the bed. The tests
 * share Play and Click, so the frame length here sets their timings too.
 */
using System;
using UnityEngine;

public static class Room {
	public static void Build () {
		var player = new GameObject("Player");
		player.transform.position = new Vector3(1f, 1.03f, 1f);
		player.AddComponent<Camera>();
		player.AddComponent<ZoomEffect>();
		player.AddComponent<WorldControl>();
		Thing("Photo", 3f, 4f).narrationClip = new AudioClip();
		var bed = Thing("Bed", -2f, 3f);
		bed.isBed = true;
		bed.levelToLoadNext = "Day 2";
		var story = new GameObject("Story").AddComponent<StoryController>();
		story.titleCard = new GameObject("Title card");
		story.titleText = story.titleCard.AddComponent<TextMesh>();
		story.titleText.font = new Font { material = new Material() };
		var blinds = new GameObject("Blinds").AddComponent<BlindTilt>();
		blinds.degreesOfRotation = 30f;
		// The slats start at yaw 0°, 90° and 180°, and the tests expect each one to end at (30, 0,
		// 0).
		for (int i = 0; i < 3; i++) {
			var slat = new GameObject("Slat").transform;
			slat.SetParent(blinds.transform);
			slat.eulerAngles = new Vector3(0f, 90f * i, 0f);
		}
		new GameObject("Mover").AddComponent<Controller>().transform.position = new Vector3(0f, -1f, 0f);
	}

	static Highlight Thing (string name, float x, float z) {
		var thing = new GameObject(name);
		thing.transform.position = new Vector3(x, 1f, z);
		thing.AddComponent<Halo>().enabled = false;
		var highlight = thing.AddComponent<Highlight>();
		highlight.mouseOverIdentifier = name;
		highlight.objectViewDistance = 1f;
		highlight.hTextShift = 10f;
		highlight.vTextShift = -20f;
		return highlight;
	}

	/// <summary>
	/// Each frame adds 0.1 s to Time.time, so 19 frames is 1.9 s. A null underMouse means nothing
	/// is hovered.
	/// </summary>
	public static void Play (int frames, GameObject underMouse = null) {
		for (int i = 0; i < frames; i++) Engine.Step(0.1f, underMouse);
	}

	/// <summary>
	/// The press sets the down flag for this one frame only, because Engine.Step clears it.
	/// Releasing afterwards lets the next Click count as a new press.
	/// </summary>
	public static void Click (GameObject underMouse) {
		Input.SetMouseButton(true);
		Play(1, underMouse);
		Input.SetMouseButton(false);
	}

	static void Main () {
		Build();
		var title = GameObject.Find("Title card");
		var view = GameObject.Find("Player").transform;
		var photo = GameObject.Find("Photo");
		// The counts add up, so the lines print at 1.9, 2.5 and 3.5 s.
		foreach (int frames in new[] { 19, 6, 10 }) {
			Play(frames);
			Say($"title alpha {title.GetComponent<TextMesh>().font.material.color.a:0.0}, card shown: {title.activeSelf}");
		}
		Input.mousePosition = new Vector3(600f, 100f, 0f);
		Click(null);
		Play(5);
		Say($"clicked nothing: view at {view.position}, mover at {GameObject.Find("Mover").transform.position}");
		Play(1, photo);
		Click(photo);
		Say($"clicked the photo at {photo.transform.position}: narration playing: {photo.GetComponent<AudioSource>().isPlaying}");
		// These waits are 1.5 s, 19 s and 8 s.
		foreach (int frames in new[] { 15, 190, 80 }) {
			Play(frames);
			Say($"view at {view.position}");
		}
		Click(GameObject.Find("Bed"));
		Say($"clicked the bed: level {Application.loadedLevelName} loaded");
	}

	static void Say (string line) {
		Console.WriteLine($"{Time.time:0.0} s: {line}");
	}
}
