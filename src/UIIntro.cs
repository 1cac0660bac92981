/*
 * Shows and hides the intro panel on the GameIntroShow and GameIntroHide events. Unlike the other
 * panels, it is not hidden in Start.
 */
using UnityEngine;

public class UIIntro : MonoBehaviour {

	public UIPanel panel;

	// Use this for initialization
	void Awake() {
		GameDispatcher.Add(GameEventName.GameIntroShow,Show);
		GameDispatcher.Add(GameEventName.GameIntroHide,Hide);

	}
	void Start () {
	}
	
	void Show(){
		PanelManager.Show(panel);
	}
	void Hide(){
		PanelManager.Hide(panel);
	}

}
