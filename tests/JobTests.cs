/*
 * Each test drives a freshly built Scene with the text commands its Run method takes, such as
 * "wait", "click" and "hold", then checks objects, labels, saved preferences and everything
 * printed to the console. SceneTest's constructor deletes the preferences file and redirects
 * Console output to a StringWriter before it builds the scene, so startup sees no saved score or
 * volume and its printing is captured. Parallel runs are switched off for the assembly because
 * tests share process-wide state: Console output, the preferences file, and static fields such as
 * Input.mouseHeld, UICamera.isOverUI, Time.timeScale and the GameDispatcher tables. The helpers
 * gather floating-text labels and platforms, and drive a round to the game-over screen.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test drives a fresh scene built by the start, and reads what it printed.
/// </summary>
public abstract class SceneTest
{
	protected Scene scene;
	/// <summary>
	/// Field initialisers run before the constructor body, so this writer already exists when
	/// Console.SetOut receives it.
	/// </summary>
	protected StringWriter output = new StringWriter();

	protected SceneTest()
	{
		// A test that wants stored values writes this file itself and builds a second Scene,
		// because the one built here has already started with no file.
		File.Delete(PlayerPrefs.path);
		System.Console.SetOut(output);
		scene = new Scene();
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			scene.Run(command);
		}
	}

	/// <summary>
	/// The labels of the FlyObj items under the floating-text root, one for each floating text now
	/// shown.
	/// </summary>
	protected List<UILabel> Texts()
	{
		return Scene.Under<FlyObj>(scene.flyText.transform).Select(item => item.label1).ToList();
	}

	protected List<Platforma> Platforms()
	{
		return Scene.Under<Platforma>(scene.objects.transform).ToList();
	}

	/// <summary>
	/// Plays a round from the menu to the game-over screen; the tests that call it go on to use the
	/// game-over panel, its buttons and its fader.
	/// </summary>
	protected void GameOver()
	{
		Run("wait 1", "click menu.Play", "wait 1", "hold 2", "wait 3");
	}
}

/// <summary>
/// One test a job of ../shared/jobs.md.
/// </summary>
public class JobTests : SceneTest
{
	[Fact]
	public void StartUpShowsMenuBannerScoresAndRestoredSound()
	{
		File.WriteAllLines(PlayerPrefs.path, new[] { "scoreMax=7", "soundVolume=0.001" });
		// The scene from the constructor started before the file existed, so a new one is needed
		// to read scoreMax and soundVolume.
		scene = new Scene();
		// At 0.25 s the menu panel is still transparent; after another second it is fully shown,
		// so the menu fades in over that time.
		Run("wait 0.25");
		Assert.Equal(0, scene.menu.panel.alpha);
		Run("wait 1");
		Assert.Equal(1, scene.menu.panel.alpha);
		Assert.Contains("Ad: banner shown", output.ToString());
		Assert.Equal("Score: 0", scene.topInfo.labelScore.text);
		Assert.Equal("Best Score: 7", scene.topInfo.labelScoreMax.text);
		Assert.Equal(0.001f, scene.soundManager.music.volume, 5);
		Assert.True(scene.soundManager.music.isPlaying);
	}

	[Fact]
	public void PlayLaysOutANewRound()
	{
		Run("wait 1", "click menu.Play");
		// Splitting on the text gives 3 pieces, so "Ad: banner hidden" was printed exactly twice.
		Assert.Equal(3, output.ToString().Split("Ad: banner hidden").Length);
		Assert.NotNull(Camera.main);
		List<Platforma> platforms = Platforms();
		Assert.Equal(6, platforms.Count);
		Assert.Equal("Platform0(Clone)", platforms[0].name);
		// Vector3 has no equality operator here, so positions are compared through ToString, whose
		// one-decimal format also hides small float errors.
		Assert.Equal(new Vector3(100, 20).ToString(), scene.player.transform.localPosition.ToString());
		Assert.Equal(0, scene.player.score);
		Run("wait 0.5");
		Assert.Equal(0, scene.menu.panel.alpha);
		Assert.Equal(0, scene.intro.panel.alpha);
	}

	[Fact]
	public void HoldChargesAndReleaseLaunches()
	{
		Run("wait 1", "click menu.Play", "wait 1");
		// Setting the flag directly instead of using "hold" keeps the press open, so the charge
		// can be checked halfway.
		Input.mouseHeld = true;
		Run("wait 0.5");
		Assert.True(scene.player.fire.gameObject.activeSelf);
		Assert.Equal(1, scene.player.fire.localScale.y, 3);
		Assert.Contains("Sound play jet_start", output.ToString());
		Input.mouseHeld = false;
		Run("wait 0.0167");
		Assert.True(scene.player.fly);
		// 56 / 0.15 × 0.02 ≈ 7.47, the change that AddForce's force / mass × 0.02 gives for a
		// force of 56 on a mass of 0.15, checked to two decimals.
		Assert.Equal(56 * 0.02f / 0.15f, scene.player.rigid.velocity.y, 2);
		Assert.True(scene.player.anim.animations.Single(item => item.animData.animName == "fly").play);
		Assert.Contains("Sound play jet_fly", output.ToString());
	}

	[Fact]
	public void LandingAddsAPlatformMovesTheLayersAndScores()
	{
		Run("wait 1", "click menu.Play", "wait 1", "hold 1", "wait 3");
		Platforma platform = Platforms()[1];
		Assert.True(platform.landed);
		Assert.False(scene.player.fly);
		Assert.True(scene.player.anim.animations[0].play);
		Assert.Equal(8, Platforms().Count);
		Assert.Equal(70, scene.objects.offX);
		Assert.Equal(60, scene.objects.offY);
		Assert.True(scene.cameras.layers[0].position.x < 0);
		Assert.Equal(scene.player.transform.position.ToString(), scene.cameras.targetPositions[2].ToString());
		Assert.Contains(Texts(), item => item.text == "+" + platform.bonusValue && item.color.ToString() == Color.white.ToString());
		Assert.True(scene.player.score >= platform.bonusValue);
		// Four pieces means "Sound play landed" appeared three times.
		Assert.Equal(4, output.ToString().Split("Sound play landed").Length);
	}

	[Fact]
	public void NewPlatformsSpawnBonusesThatArePickedUp()
	{
		Run("wait 1", "click menu.Play", "wait 0.0167");
		// Every Platform1 clone carries exactly one GameBonus.
		Assert.All(Platforms().Where(item => item.name == "Platform1(Clone)"), item => Assert.Single(Scene.Under<GameBonus>(item.transform)));
		GameBonus bonus = Scene.Under<GameBonus>(scene.objects.transform).First();
		Assert.NotNull(bonus.transform.parent.GetComponent<BonusSpawn>());
		// Moving the player onto the bonus lets the next frame's physics step find the overlap and
		// report it as a new contact.
		scene.player.transform.position = bonus.transform.position;
		Run("wait 0.0167");
		Assert.False(bonus.mesh.activeSelf);
		Assert.True(bonus.emitter.emit);
		Assert.Equal(2, scene.player.score);
		Assert.Contains(Texts(), item => item.text == "+2" && item.color.ToString() == Color.yellow.ToString());
		Assert.Contains("Sound play bonus", output.ToString());
		Run("wait 2.1");
		// Checked with == rather than Assert.Null, so that Object's equality operator can report
		// the destroyed bonus as null while the C# reference still exists.
		Assert.True(bonus == null);
	}

	[Fact]
	public void ScoreChangesShowOnTheTopPanel()
	{
		Run("wait 1");
		// Fired straight through the dispatcher, with no round running, to test only the top
		// panel's response.
		GameDispatcher.GameEvent(GameEventName.PlayerScoreAdd, 3);
		Assert.Equal("Score: 3", scene.topInfo.labelScore.text);
		Assert.Equal("Best Score: 0", scene.topInfo.labelScoreMax.text);
	}

	[Fact]
	public void AFallEndsTheRoundOnceAndSavesTheBest()
	{
		Run("wait 1", "click menu.Play", "wait 1");
		GameDispatcher.GameEvent(GameEventName.PlayerScoreAdd, 9);
		// The second "wait 3" checks that the round does not end twice: the interstitial ad is
		// still shown only once.
		Run("hold 2", "wait 3", "wait 3");
		Assert.Equal(1, scene.gameOver.panel.alpha);
		Assert.Equal(2, output.ToString().Split("Ad: interstitial shown").Length);
		Assert.Equal(-10000, scene.player.transform.localPosition.y);
		// A new scene reads the file that the ended round saved, so the best score of 9 has
		// survived.
		scene = new Scene();
		Run("wait 1");
		Assert.Equal("Best Score: 9", scene.topInfo.labelScoreMax.text);
	}

	[Fact]
	public void GameOverButtonsRepeatReturnAndOpenTheStore()
	{
		GameOver();
		Run("click gameover.Repeat", "wait 1");
		Assert.Equal(0, scene.gameOver.panel.alpha);
		Assert.False(scene.player.die);
		Assert.Equal(0, scene.player.score);
		Assert.Equal("Platform0(Clone)", Platforms()[0].name);
		GameOver();
		// The one-second hold falls on the main menu, before the store buttons of the game-over
		// panel are clicked.
		Run("click gameover.MainMenu", "wait 1", "hold 1", "click gameover.RateUp", "click gameover.MoreGames");
		Assert.Equal(0, scene.gameOver.panel.alpha);
		Assert.Equal(1, scene.menu.panel.alpha);
		Assert.Contains("Open URL https://play.google.com/store/apps/details", output.ToString());
		Assert.Contains("Open URL https://play.google.com/store/search", output.ToString());
	}

	[Fact]
	public void MenuButtonsQuitAndOpenTheStore()
	{
		Run("wait 1", "click menu.RateUp", "click menu.MoreGames", "click menu.Exit");
		Assert.Contains("Open URL https://play.google.com/store/apps/details", output.ToString());
		Assert.Contains("Open URL https://play.google.com/store/search", output.ToString());
		// The Exit button has stopped the application.
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void SoundSwitchPlayStopAndCleanUp()
	{
		Run("click sound.SoundSwitch");
		// Switching sound off stores 0.001 as the volume rather than 0, and the same value is
		// written to the preferences file.
		Assert.Equal(0.001f, scene.soundManager.soundVolume);
		Assert.False(scene.sound.soundOn.activeSelf);
		Assert.True(scene.sound.soundOff.activeSelf);
		Assert.Contains("soundVolume=0.001", File.ReadAllText(PlayerPrefs.path));
		Run("click sound.SoundSwitch");
		Assert.True(scene.sound.soundOn.activeSelf);
		// Two "landed" sounds start, the first after a 0.25 s delay; SoundStop then stops only the
		// first, and the second keeps playing.
		GameDispatcher.GameEvent(GameEventName.SoundPlay, "landed", 0.25f);
		GameDispatcher.GameEvent(GameEventName.SoundPlay, "landed");
		Assert.Contains("Sound play landed at volume 1 after 0.25 s", output.ToString());
		GameDispatcher.GameEvent(GameEventName.SoundStop, "landed");
		Assert.False(scene.soundManager.sounds[0].isPlaying);
		Assert.True(scene.soundManager.sounds[1].isPlaying);
		Run("wait 1");
		// After a second the finished sounds are removed, leaving a single AudioSource under the
		// manager.
		Assert.Empty(scene.soundManager.sounds);
		Assert.Single(Scene.Under<AudioSource>(scene.soundManager.transform));
	}

	[Fact]
	public void FloatingTextShowsAtTheMatchingUIPointAndGoes()
	{
		Vector3 point = new Vector3(1.3f, -0.7f, 0);
		GameDispatcher.GameEvent(GameEventName.FlyText, point, "+4", Color.yellow);
		UILabel label = Texts().Single();
		Vector3 position = label.transform.parent.localPosition;
		// The label's parent sits on whole-number UI coordinates, yet the point it marks still
		// matches the world point's viewport position to two decimals.
		Assert.Equal(Mathf.FloorToInt(position.x), position.x);
		Assert.Equal(Mathf.FloorToInt(position.y), position.y);
		Vector3 expected = scene.flyText.gameCamera.WorldToViewportPoint(point);
		Vector3 shown = scene.flyText.uiCamera.WorldToViewportPoint(label.transform.position);
		Assert.Equal(expected.x, shown.x, 2);
		Assert.Equal(expected.y, shown.y, 2);
		Assert.Equal("+4", label.text);
		Assert.Equal(Color.yellow.ToString(), label.color.ToString());
		// After 5.1 seconds the floating text has been removed.
		Run("wait 5.1");
		Assert.Empty(Texts());
	}

	[Fact]
	public void TheManagerPlaysOneAnimationWhoseFramesCycle()
	{
		SpriteAnimation idle = scene.player.anim.animations[0], fly = scene.player.anim.animations[1];
		Assert.True(idle.play);
		scene.player.anim.Play("fly");
		Assert.False(idle.play);
		Assert.True(fly.play);
		Run("wait 0.15");
		// Read through idle's mesh, which the test expects to show fly's second frame after 0.15
		// s.
		Assert.Equal("fly1", idle.mesh.material.mainTexture.name);
	}

	[Fact]
	public void TheFaderComesBehindTheGameOverPanelAndTakesClicks()
	{
		GameOver();
		GameObject fader = GameObject.Find("Fader");
		// The fader sits five depth steps below the game-over panel, half-dark at alpha 0.6, and 8
		// pixels wider than the screen.
		Assert.Equal(scene.gameOver.panel.depth - 5, fader.GetComponent<UIPanel>().depth);
		Assert.Equal(0.6f, fader.GetComponent<UIPanel>().alpha);
		Assert.Equal(Screen.width + 8, fader.GetComponent<UITexture>().width);
		// Clicking the fader leads back to the menu and clears the fader.
		Run("click fader", "wait 1");
		Assert.Equal(1, scene.menu.panel.alpha);
		Assert.Equal(0, fader.GetComponent<UIPanel>().alpha);
	}

	[Fact]
	public void FpsIsShownEachSecond()
	{
		Run("wait 2");
		// About 60 frames pass each second, so one to either side of 60 is accepted.
		Assert.Matches("^FPS: (59|60|61)$", Scene.Under<UIFPS>(scene.topInfo.transform).Single().labelFPS.text);
	}

	[Fact]
	public void ViewportCameraFollowsTheScreenBoxOfItsMarkers()
	{
		Camera camera = scene.viewport.GetComponent<Camera>();
		// The camera rect and orthographicSize are fractions of the screen, written here as pixels
		// over 480.
		Assert.Equal(0.125f, camera.rect.x, 4);
		Assert.Equal(140 / 480f, camera.rect.y, 4);
		Assert.Equal(0.75f, camera.rect.width, 4);
		Assert.Equal(300 / 480f, camera.rect.height, 4);
		Assert.Equal(300 / 480f, camera.orthographicSize, 4);
	}

	[Fact]
	public void WindowCopiesTheEnabledTweensOfAnother()
	{
		GameObject window = scene.gameOver.gameObject;
		// The copying leaves no UIWinMove behind and copies only enabled tweens, so the disabled
		// TweenPosition is absent.
		Assert.Null(window.GetComponent<UIWinMove>());
		Assert.Equal(0.3f, window.GetComponent<TweenAlpha>().duration);
		Assert.Equal(0.8f, window.GetComponent<TweenScale>().from.x);
		Assert.Null(window.GetComponent<TweenPosition>());
		Run("wait 1");
		// The 0.3 s alpha tween has finished within the second and switched itself off.
		Assert.False(window.GetComponent<TweenAlpha>().enabled);
	}

	[Fact]
	public void IntroPanelFollowsItsEvents()
	{
		Run("wait 1");
		Assert.Equal(1, scene.intro.panel.alpha);
		GameDispatcher.GameEvent(GameEventName.GameIntroHide);
		Run("wait 1");
		Assert.Equal(0, scene.intro.panel.alpha);
		GameDispatcher.GameEvent(GameEventName.GameIntroShow);
		Run("wait 1");
		Assert.Equal(1, scene.intro.panel.alpha);
	}

	[Fact]
	public void TheGameFieldGovernsTime()
	{
		// The game field's scale wins over the value set on Time, and each frame's deltaTime is
		// the fixed frame time halved.
		scene.game.timeScale = 0.5f;
		Time.timeScale = 3;
		Run("wait 0.0167", "wait 0.0167");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(Scene.frame / 2, Time.deltaTime, 5);
	}

	[Fact]
	public void EventsCallHandlersInOrderAndDropDestroyedOnes()
	{
		List<string> calls = new List<string>();
		// "gone" is destroyed before the event fires, and the wait lets the destruction take
		// effect.
		Listener first = new GameObject("first").AddComponent<Listener>(), gone = new GameObject("gone").AddComponent<Listener>();
		first.calls = gone.calls = calls;
		GameDispatcher.Add(GameEventName.Pause, gone.Plain);
		GameDispatcher.Add(GameEventName.Pause, first.Nested);
		GameDispatcher.Add(GameEventName.Pause, first.Plain);
		GameDispatcher.Add(GameEventName.PauseShow, first.WithArgs);
		Object.Destroy(gone.gameObject);
		Run("wait 0.0167");
		GameDispatcher.GameEvent(GameEventName.Pause);
		// Nested raises PauseShow inside the Pause dispatch, so "first args 1" comes before "first
		// plain"; gone's handler records nothing.
		Assert.Equal(new[] { "first args 1", "first plain" }, calls);
		// Of the three Pause handlers, the destroyed object's one has been dropped, leaving two.
		Assert.Equal(2, GameDispatcher.emptyEvents[GameEventName.Pause].Count);
	}

	public class Listener : MonoBehaviour
	{
		public List<string> calls;

		public void Plain()
		{
			calls.Add(name + " plain");
		}

		public void WithArgs(object[] args)
		{
			calls.Add(name + " args " + args[0]);
		}

		public void Nested()
		{
			GameDispatcher.GameEvent(GameEventName.PauseShow, 1);
		}
	}

	[Fact]
	public void LibObjectHelpers()
	{
		Transform root = scene.objects.transform;
		Lib.SetLayer(root, "UI");
		// "UI" is layer 5 in the stub's list, and every transform under the root receives it.
		Assert.All(Scene.Under<Transform>(root), item => Assert.Equal(5, item.gameObject.layer));
		Lib.SetLayer(root, "no such layer");
		Assert.Equal(-1, root.gameObject.layer);
		// A new copy starts inactive, parented to the given transform at local zero; passing true
		// activates it.
		FlyObj copy = Lib.AddObject(scene.flyText.flyObj1, root);
		Assert.False(copy.gameObject.activeSelf);
		Assert.Same(root, copy.transform.parent);
		Assert.Same(copy.transform, copy.label1.transform.parent);
		Assert.Equal(Vector3.zero.ToString(), copy.transform.localPosition.ToString());
		Assert.True(Lib.AddObject(scene.flyText.flyObj1, root, true).gameObject.activeSelf);
		Lib.RemoveObjects(root);
		// RemoveObjects detaches the children at once, but they are destroyed only after the
		// frame.
		Assert.Empty(Scene.Under<Transform>(root));
		Run("wait 0.0167");
		Assert.True(copy == null);
		// Before Play, converting a point gives the zero vector.
		Assert.Equal(Vector3.zero.ToString(), Lib.ConvertPointToScreen(Vector3.one).ToString());
		Run("click menu.Play");
		// The Int variant returns whole pixels: an offset of (0.34, 0.17) from the camera becomes
		// (16, 8).
		Assert.Equal(new Vector3(16, 8, 0).ToString(), Lib.ConvertPointToScreenInt(Camera.main.transform.position + new Vector3(0.34f, 0.17f, 0)).ToString());
	}

	[Fact]
	public void LibStringsTimesAndXml()
	{
		// The invariant culture makes "2.5" parse with a dot.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Assert.Equal(new[] { "a", "", "b" }, Lib.ParseStr("a,,b", ","));
		// Null input gives one empty string, not an empty array.
		Assert.Equal(new[] { "" }, Lib.ParseStr(null, ","));
		Assert.Equal(0, Lib.StrToInt(""));
		Assert.Equal(0, Lib.StrToFloat(""));
		Assert.Equal("02:05", Lib.FloatToShortTime(125));
		// 3725 s is 1 h 2 min 5 s; this format shows hours and minutes, so "01:02".
		Assert.Equal("01:02", Lib.FloatToShortTime(3725));
		Assert.Equal("2 天", Lib.FloatToShortTime(2 * 86400 + 5));
		Assert.Equal("2分钟.5秒.", Lib.FloatToTimeString(125));
		// Only the two largest units appear: 7384 s is 2 h 3 min 4 s, and the seconds are dropped.
		Assert.Equal("2小时.3分钟.", Lib.FloatToTimeString(7384));
		Assert.Equal("1天.6小时.", Lib.FloatToTimeString(30 * 3600));
		Assert.Equal("01:02", Lib.FloatToTime(3725));
		// With false, FloatToTime shows minutes and seconds, so 3725 s gives "02:05".
		Assert.Equal("02:05", Lib.FloatToTime(3725, false));
		Assert.Equal(3725, Lib.TimeToFloat("01:02:05"));
		XmlDocument xml = new XmlDocument();
		xml.LoadXml("<n i='4' f='2.5' s='x'/>");
		Assert.Equal(4, Lib.GetArgInt(xml.DocumentElement, "i"));
		Assert.Equal(2.5f, Lib.GetArgFloat(xml.DocumentElement, "f"));
		Assert.Equal("x", Lib.GetArgStr(xml.DocumentElement, "s"));
	}
}
