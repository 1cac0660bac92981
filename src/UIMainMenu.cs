/*
 * Runs the main menu panel: events show and hide it together with the banner, and its buttons
 * start play, quit or open store pages.
 */
using UnityEngine;

public class UIMainMenu : MonoBehaviour {

	public UIPanel panel;

	// Use this for initialization
	void Awake() {
		GameDispatcher.Add(GameEventName.MainMenuShow,Show);
		GameDispatcher.Add(GameEventName.MainMenuHide,Hide);


	}
	void Start () {
		// The menu stays hidden until MainMenuShow is raised.
		Hide();
	}
	
	void Show(){
		AdMob.ShowBanner();
		PanelManager.Show(panel,0.2f);
	}
	void Hide(){
		AdMob.HideBanner();
		PanelManager.Hide(panel);
	}

	public void Play(){
		// Closes the menu and the intro before GameRepeat starts a round.
		Hide();
		GameDispatcher.GameEvent(GameEventName.GameIntroHide);
		GameDispatcher.GameEvent(GameEventName.GameRepeat);
	}
	public void Exit(){
		Application.Quit();
	}
	public void RateUp(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=ru.lanletro.jetspring");
	}
	public void MoreGames(){
		Application.OpenURL("https://play.google.com/store/search?q=pub:Torbenia%20Lanlemex");
	}

}
