/*
 * Shows the frame strings one after another on the TextMesh, advancing by elapsed time and
 * wrapping back to the first frame.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(TextMesh))]
public class TextAnimation : MonoBehaviour {

	public List<string> frames;	// List of frame`s for the animation
	public float delay;			// Delay between frame change

	private int frame;
	private float time;
	private TextMesh text;

	// Use this for initialization
	void Awake() {
		text = GetComponent<TextMesh>();
	}
	void Start () {
		SetFrame(0);
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		// If need to change frame
		if(time >= delay) {
			// Set new time
			time -= delay;
			// Swap to next frame
			SetFrame(frame + 1);
		}
	}

	// Swap to a new frame
	void SetFrame(int newFrame) {
		// Change frame
		frame = newFrame % frames.Count;
		// Set new frame text
		text.text = frames[frame];
	}
}
