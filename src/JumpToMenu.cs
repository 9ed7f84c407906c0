/*
 * Returns to the Menu scene when Return, Escape, Space or the left mouse button is released, or
 * when a fade completion message arrives.
 */
using UnityEngine;

public class JumpToMenu : MonoBehaviour
{
    public void Activate()
    {
        Application.LoadLevel("Menu");
    }

    void Update()
	{
		if(Input.GetKeyUp(KeyCode.Return) ||
		   Input.GetKeyUp(KeyCode.Escape) ||
		   Input.GetKeyUp(KeyCode.Space) ||
		   Input.GetMouseButtonUp(0))
			Activate();
	}
	
	void OnFadeComplete()
	{
		Activate();	
	}
}
