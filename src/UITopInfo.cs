/*
 * Updates the score labels whenever PlayerScoreChanged is raised, and the TopPanelShow and
 * TopPanelHide events show and hide the panel.
 */
using UnityEngine;

public class UITopInfo : MonoBehaviour {

	public UIPanel panel;

	public UILabel labelScore,labelScoreMax;

	private Player player;
	
	// Use this for initialization
	void Awake () {
		// Looked up once, so exactly one Player should already be in the scene when Awake runs.
		player = GameObject.FindObjectOfType<Player>();


		GameDispatcher.Add(GameEventName.TopPanelShow,Show);
		GameDispatcher.Add(GameEventName.TopPanelHide,Hide);

		GameDispatcher.Add(GameEventName.PlayerScoreChanged,PlayerScoreChanged);

	}
	void Start () {
		Hide();
	}

	void Show(){
		PanelManager.Show(panel);
	}
	void Hide(){
		PanelManager.Hide(panel);
	}

	void PlayerScoreChanged(object[] args){
		// args[0] must be a boxed int, whereas the best score comes from the player rather than
		// from the event.
		int score = (int)args[0];
		labelScore.text = "Score: " + score;
		labelScoreMax.text = "Best Score: " + player.scoreMax;

	}
}
