/*
 * Each WinterIsComing call flips the winter flag and restarts a blend over blendTime seconds,
 * fading the sprite in when winter begins or out when it ends.
 */
using UnityEngine;

public class Ice : MonoBehaviour {

	public float blendTime = 1;
	
	private bool blending;
	private float blendStart;
	private bool m_Winter;
	
	private SpriteRenderer spriteRenderer;
	private Color TRANSPARENT = new Color(1, 1, 1, 0);
	
	void Awake() {
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Use this for initialization
	void Start () {
		m_Winter = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(blending) {
			// Color.Lerp clamps diff above 1, so the final frame lands exactly on the target
			// color.
			float diff = (Time.time - blendStart) / blendTime;
		
			if(m_Winter) {
				spriteRenderer.color = Color.Lerp(TRANSPARENT, Color.white, diff);
			} else {
				spriteRenderer.color = Color.Lerp(Color.white, TRANSPARENT, diff);
			}
			
			if(diff >= 1) {
				blending = false;
			}
		}
	
	}
	
	public void WinterIsComing() {
		m_Winter = !m_Winter;
		blending = true;
		blendStart = Time.time;
	}
	
}
