/*
 * Grows the object once on Awake, and pressing M sets its material's _DetailFade to 0.2.
 */
using UnityEngine;

public class ShaderManager : MonoBehaviour {
	
	void Awake () {
		
		Vector3 addToGlitchScale = new Vector3(250.0f, 250.0f, 250.0f);
		
		// This adds to the current scale rather than replacing it, so a scale of 1 becomes 251 on
		// each axis.
		transform.localScale += addToGlitchScale;
		
	}
	
	void Update () {
		
		if (Input.GetKeyDown(KeyCode.M)) {
			renderer.material.SetFloat("_DetailFade", 0.2f);
		}
		
	}
	
}
