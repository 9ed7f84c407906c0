/*
 * Handles main menu clicks. On each left-button release, the mouse position is tested against four
 * button colliders in order, and the first hit wins. Play and Tutorial show the loading object,
 * set GameMode.m_Tutorial and load the Fishes scene asynchronously. Credits toggles the credits
 * panel and Exit quits.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	public Collider2D playButton;
	public Collider2D tutorialButton;
	public Collider2D creditsButton;
	public Collider2D exitButton;
	
	public GameObject credits;
	
	public GameObject loading;
	
	private bool creditsShown;
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonUp(0))
		{
			// Assigning to a Vector2 drops the depth, so OverlapPoint tests the click in 2D world
			// space.
			Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			if(playButton.OverlapPoint(pos))
			{
				ShowLoading();
				
				// The flag is static and set before the load, so the game scene can read it.
				GameMode.m_Tutorial = false;
				Application.LoadLevelAsync("Fishes");
			}
			else if(tutorialButton.OverlapPoint(pos))
			{
				ShowLoading();
				
				GameMode.m_Tutorial = true;
				Application.LoadLevelAsync("Fishes");
			}
			else if(creditsButton.OverlapPoint(pos))
			{
				ShowCredits(!creditsShown);
			}
			else if(exitButton.OverlapPoint(pos))
			{
				Application.Quit();	
			}
		}
	}
	
	void ShowCredits(bool show)
	{
		credits.SetActive(show);
		creditsShown = show;
	}
	
	void ShowLoading()
	{
		loading.SetActive(true);
	}
}
