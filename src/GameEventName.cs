/// <summary>
/// Lists game event names in groups (menu, camera, player, game, sound, pause, top panel, fly text,
/// bonus), with None as the default zero value.
/// </summary>
public enum GameEventName
{
	// Default
	None,

	MainMenu,
	MainMenuShow,
	MainMenuHide,

	CameraSetTarget,

	Player,
	PlayerLanded,
	PlayerScoreAdd,
	PlayerScoreChanged,

	Game,
	GameIntroShow,
	GameIntroHide,
	GameStart,
	GamePlay,
	GameRepeat,
	GameOverShow,
	GameOverHide,
	GameSave,

	Sound,
	SoundVolume,
	SoundPlay,
	SoundStop,

	Pause,
	PauseShow,
	PauseHide,

	TopPanel,
	TopPanelShow,
	TopPanelHide,

	FlyText,
	
	Bonus,
	BonusGet,
	BonusAdd,
	BonusUse
}
