/*
 * Shows and hides the game-over panel in response to dispatcher events. Its button handlers raise
 * further events.
 */
using UnityEngine;

public class UIGameOver : MonoBehaviour {

	public UIPanel panel;

	public UILabel labelTitle;
	
	// Use this for initialization
	void Awake(){
		// Registered in Awake so the handlers are already in place when other objects raise events
		// from their Start.
		GameDispatcher.Add(GameEventName.GameOverShow,Show);
		GameDispatcher.Add(GameEventName.GameOverHide,Hide);
	}
	void Start () {
		// Starts hidden until GameOverShow is raised.
		Hide();
	}

	/// <summary>
	/// Takes an object array only so it registers as an argument handler, and the arguments are
	/// unused.
	/// </summary>
	void Show(object[] args){
		AdMob.ShowInterstitial();
		PanelManager.Show(panel);
	}
	public void Hide(){
		PanelManager.Hide(panel);
	}
	public void Repeat(){
		// Hides this panel first, then raises GameRepeat.
		GameDispatcher.GameEvent(GameEventName.GameOverHide);
		GameDispatcher.GameEvent(GameEventName.GameRepeat);
	}
	public void MainMenu(){
		GameDispatcher.GameEvent(GameEventName.GameOverHide);
		GameDispatcher.GameEvent(GameEventName.MainMenuShow);
	}
	public void RateUp(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=ru.lanletro.jetspring");
	}
	public void MoreGames(){
		Application.OpenURL("https://play.google.com/store/search?q=pub:Torbenia%20Lanlemex");
	}

}
