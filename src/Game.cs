/*
 * Drives the game flow through GameDispatcher events. Start finds the Player, loads the best score
 * from PlayerPrefs and registers handlers. BonusGet turns a pickup into a FlyText and a
 * PlayerScoreAdd, which adds to the score and broadcasts PlayerScoreChanged. GameOverShow keeps
 * and saves the higher score, and GameRepeat resets the player.
 */
using UnityEngine;
using System.Collections;

public class Game : MonoBehaviour
{
	public static bool gameover;
	public Player player;
	public Transform rootObjects;

	public float timeScale = 1.0f;

	void Awake()
	{
		
	}

	void Start()
	{
		player = FindObjectOfType<Player>();
		player.scoreMax = PlayerPrefs.GetInt("scoreMax", 0);

		GameDispatcher.Add(GameEventName.BonusGet, BonusGet);
		GameDispatcher.Add(GameEventName.PlayerScoreAdd, PlayerScoreAdd);
		GameDispatcher.Add(GameEventName.GameOverShow, GameOverShow);
		GameDispatcher.Add(GameEventName.GameRepeat, GameRepeat);

		StartCoroutine(StartGame());
	}

	void BonusGet(params object[] args)
	{
		GameBonus bonus = (GameBonus)args[0];
		GameDispatcher.GameEvent(GameEventName.FlyText, bonus.transform.position, "+" + bonus.bonusValue, Color.yellow);
		GameDispatcher.GameEvent(GameEventName.PlayerScoreAdd, bonus.bonusValue);
	}
	
	void PlayerScoreAdd(params object[] args)
	{
		// The argument must be a boxed int, or the cast throws.
		int value = (int)args[0];
		player.score += value;
		GameDispatcher.GameEvent(GameEventName.PlayerScoreChanged, player.score);
	}

	void GameOverShow()
	{
		if (player.scoreMax < player.score)
		{
			player.scoreMax = player.score;
		}
		PlayerPrefs.SetInt("scoreMax", player.scoreMax);
		PlayerPrefs.Save();
	}
	
	void GameRepeat()
	{
		player.die = false;
		player.score = 0;
		GameDispatcher.GameEvent(GameEventName.PlayerScoreChanged, player.score);
	}

	IEnumerator StartGame()
	{
		// The wait puts these events after the first frame's Start calls.
		yield return new WaitForSeconds(0.1f);
		
		GameDispatcher.GameEvent(GameEventName.MainMenuShow);
		GameDispatcher.GameEvent(GameEventName.TopPanelShow);
		GameDispatcher.GameEvent(GameEventName.PlayerScoreChanged, player.score);
	}

	void Update()
	{
		// Copied every frame, so the timeScale field overrides Time.timeScale set anywhere else.
		Time.timeScale = timeScale;
	}
}
