/*
 * Fades the attached sprite from transparent white to opaque white after waiting delay seconds,
 * shaping progress with the curve, then sends OnFadeComplete and stops.
 */
using UnityEngine;

public class Fade : MonoBehaviour {

	public bool autoStart = true;
	public AnimationCurve curve;
	public float time;
	public float delay;
	
	private float startTime;
	private bool started;
	private SpriteRenderer spriteRenderer;
	private Color TRANSPARENT = new Color(1, 1, 1, 0);
	
	void Awake() {
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Use this for initialization
	void Start ()
	{
		if (autoStart) {
			StartFade();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (started) {
			float timeAllowed = Time.time - startTime - delay;
			// During the delay the fraction is negative and clamped to 0; with time 2 and delay 1,
			// 2.5 seconds after start gives (2.5-1)/2 = 0.75.
			float elapsedPercentage = Mathf.Max(0, timeAllowed / time);
			// Past 1 the fade ends on opaque white, whichever frame last drew.
			if (elapsedPercentage > 1) {
				spriteRenderer.color = Color.white;
				SendMessage("OnFadeComplete", SendMessageOptions.DontRequireReceiver);
				StopFade();
			} else {
				float curveEval = curve.Evaluate(elapsedPercentage);
				spriteRenderer.color = Color.Lerp(TRANSPARENT, Color.white, curveEval);
			}
		}
	}
	
	
	public void StartFade() {
		startTime = Time.time;
		started = true;
	}
	
	public void StopFade() {
		started = false;
	}
}
