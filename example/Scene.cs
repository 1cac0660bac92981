using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game: builds the scene's objects from the src/ classes, joins their
/// fields as the editor would, and runs 1/60 s frames on the commands typed on standard input.
/// </summary>
public class Scene
{
	/// <summary>
	/// Seconds per frame; Wait turns a duration into whole frames of this length, so 0.5 s runs 30
	/// frames.
	/// </summary>
	public const float frame = 1 / 60f;

	public Game game;
	public Player player;
	public ObjectManager objects;
	public CameraManager cameras;
	public SoundManager soundManager;
	public FlyText flyText;
	public UIMainMenu menu;
	public UITopInfo topInfo;
	public UIGameOver gameOver;
	public UISound sound;
	public UIIntro intro;
	public UIViewport viewport;
	public Dictionary<string, EventDelegate.Callback> buttons;

	private Transform uiRoot;

	public static void Main()
	{
		Scene scene = new Scene();
		scene.Print();
		string line;
		// Stops at the end of input or once Application.isPlaying turns false, which the stub's
		// Application.Quit does.
		while (Application.isPlaying && (line = Console.ReadLine()) != null)
		{
			scene.Run(line);
		}
	}

	public Scene()
	{
		// Clears the previous scene, assets, cached prefs and clock; it has to run before any
		// object is made, because each new GameObject adds itself to Engine.scene.
		Engine.Reset();

		// The parallax layers; the last one carries the game camera and follows the player.
		Transform rig = Make("CameraRig", null, 0, 0).transform;
		Camera gameCamera = Make("Game Camera", rig, 0, 0).AddComponent<Camera>();
		gameCamera.gameObject.tag = "MainCamera";
		cameras = Make("Cameras", null, 0, 0).AddComponent<CameraManager>();
		cameras.cams = new List<Camera> { gameCamera };
		cameras.layers = new List<Transform> { Make("Far", null, 0, 0).transform, Make("Near", null, 0, 0).transform, rig };
		cameras.targetPositions = new List<Vector3> { Vector3.zero, Vector3.zero, Vector3.zero };

		// The world is laid out in units of 1/20.
		Transform world = Make("World", null, 0, 0).transform;
		world.localScale = new Vector3(0.05f, 0.05f, 1);
		game = Make("Game", null, 0, 0).AddComponent<Game>();
		game.rootObjects = world;

		// Local (100, 15) under the 0.05 world scale puts the player at (5, 0.75) in world units.
		GameObject obj = Make("Player", world, 100, 15);
		obj.tag = "Player";
		obj.transform.localScale = new Vector3(20, 20, 1);
		player = obj.AddComponent<Player>();
		player.rigid = obj.AddComponent<Rigidbody2D>();
		player.rigid.mass = 0.15f;
		player.rigid.gravityScale = 1.5f;
		obj.AddComponent<Collider2D>();
		MeshRenderer mesh = obj.AddComponent<MeshRenderer>();
		player.anim = obj.AddComponent<SpriteAnimationManager>();
		player.anim.animations = new List<SpriteAnimation> { Animation(obj, mesh, "idle", 2), Animation(obj, mesh, "fly", 3) };
		player.anim.animations[0].playOnAwake = true;
		player.fire = Make("Fire", obj.transform, 0, -0.6f).transform;
		player.fire.gameObject.SetActive(false);
		// Each sound is a template object registered under Sounds/<name> with a clip of the given
		// length; the field gets only the name.
		player.soundJetStart = Sound("jet_start", 2);
		player.soundJetFly = Sound("jet_fly", 1);
		player.soundLanded = Sound("landed", 0.5f);

		objects = Make("Objects", world, 0, 0).AddComponent<ObjectManager>();
		// Platform0 is 150 wide with no bonus and one spawn at x 50; Platform2 has spawns at x 25
		// and 75.
		objects.platforms = new List<Platforma> { Platform("Platform0", 150, 0, 0, 50), Platform("Platform1", 100, 5, 100, 50), Platform("Platform2", 100, 10, 50, 25, 75) };
		Lib.AddObject(objects.platforms[0], objects.transform);

		// Made with new GameObject, so it has no parent; Resources.Add then takes it and its
		// children out of the scene, leaving a template under Bonuses/Star.
		obj = new GameObject("Star");
		GameBonus bonus = obj.AddComponent<GameBonus>();
		bonus.soundBonusGet = Sound("bonus", 0.5f);
		Collider2D trigger = obj.AddComponent<Collider2D>();
		trigger.isTrigger = true;
		trigger.size = new Vector2(10, 10);
		bonus.mesh = Make("Mesh", obj.transform, 0, 0);
		bonus.emitter = Make("Particles", obj.transform, 0, 0).AddComponent<ParticleEmitter>();
		Resources.Add("Bonuses/Star", obj);

		soundManager = Make("Sounds", null, 0, 0).AddComponent<SoundManager>();
		soundManager.music = Make("Music", soundManager.transform, 0, 0).AddComponent<AudioSource>();
		soundManager.music.clip = new AudioClip { length = 600 };

		// The UI is laid out in pixels.
		uiRoot = Make("UI Root", null, 0, 0).transform;
		uiRoot.localScale = new Vector3(1 / 240f, 1 / 240f, 1);
		Camera uiCamera = Make("UI Camera", uiRoot, 0, 0).AddComponent<Camera>();
		// With the 1/240 root scale, this view is 2 world units (480 px) high and 2 × 800 / 480 ≈
		// 3.33 units (800 px) wide, matching Screen.
		uiCamera.orthographicSize = 1;
		flyText = Make("FlyText", uiRoot, 0, 0).AddComponent<FlyText>();
		flyText.gameCamera = gameCamera;
		flyText.uiCamera = uiCamera;
		flyText.flyObj1 = Make("FlyObj", flyText.transform, 0, 0).AddComponent<FlyObj>();
		flyText.flyObj1.label1 = Label(flyText.flyObj1.transform, "");
		// The template stays inactive, so Under skips it and Print lists only floating texts that
		// have been activated.
		flyText.flyObj1.gameObject.SetActive(false);

		// Every panel starts at alpha 0, hidden from Print, until a tween or script raises it; the
		// extra strings become its labels.
		UIPanel panel = Panel("MainMenu", true, "Main menu", "Play  Exit  Rate  More games");
		TweenScale scale = panel.gameObject.AddComponent<TweenScale>();
		scale.from = new Vector3(0.8f, 0.8f, 1);
		scale.duration = 0.3f;
		menu = panel.gameObject.AddComponent<UIMainMenu>();
		menu.panel = panel;
		GameObject menuWindow = panel.gameObject;

		panel = Panel("TopInfo", true);
		topInfo = panel.gameObject.AddComponent<UITopInfo>();
		topInfo.panel = panel;
		topInfo.labelScore = Label(panel.transform, "");
		topInfo.labelScoreMax = Label(panel.transform, "");
		UILabel label = Label(panel.transform, "");
		label.gameObject.AddComponent<UIFPS>().labelFPS = label;

		panel = Panel("GameOver", false, "Repeat  Main menu  Rate  More games");
		panel.depth = 10;
		gameOver = panel.gameObject.AddComponent<UIGameOver>();
		gameOver.panel = panel;
		gameOver.labelTitle = Label(panel.transform, "Game over");
		panel.gameObject.AddComponent<UIFader>().onClick = new EventDelegate(gameOver.MainMenu);
		panel.gameObject.AddComponent<UIWinMove>().winMove = menuWindow;

		panel = Panel("Sound", false);
		panel.alpha = 1;
		sound = panel.gameObject.AddComponent<UISound>();
		sound.panel = panel;
		sound.soundOn = Label(panel.transform, "Sound: on").gameObject;
		sound.soundOff = Label(panel.transform, "Sound: off").gameObject;

		panel = Panel("Intro", true, "Hold to charge the jet, release to jump");
		intro = panel.gameObject.AddComponent<UIIntro>();
		intro.panel = panel;

		panel = Panel("Fader Template", true);
		panel.GetComponent<TweenAlpha>().to = 0.6f;
		// A disabled tween gets no Update, so this panel stays at alpha 0 until something plays
		// the tween toward 0.6.
		panel.GetComponent<TweenAlpha>().enabled = false;
		panel.gameObject.AddComponent<Fader>().texture = panel.gameObject.AddComponent<UITexture>();

		viewport = Make("Viewport", uiRoot, 0, 0).AddComponent<UIViewport>();
		viewport.gameObject.AddComponent<Camera>();
		viewport.sourceCamera = uiCamera;
		viewport.topLeft = Make("TopLeft", uiRoot, -300, 200).transform;
		viewport.bottomRight = Make("BottomRight", uiRoot, 300, -100).transform;

		// The fader entry looks its object up by name at click time, so an active object named
		// Fader must exist then.
		buttons = new Dictionary<string, EventDelegate.Callback>
		{
			{ "menu.Play", menu.Play }, { "menu.Exit", menu.Exit }, { "menu.RateUp", menu.RateUp }, { "menu.MoreGames", menu.MoreGames },
			{ "gameover.Repeat", gameOver.Repeat }, { "gameover.MainMenu", gameOver.MainMenu }, { "gameover.RateUp", gameOver.RateUp },
			{ "gameover.MoreGames", gameOver.MoreGames }, { "sound.SoundSwitch", sound.SoundSwitch },
			{ "fader", () => GameObject.Find("Fader").SendMessage("OnClick") }
		};

		// Runs Awake for every active scene object now that all fields are set, then one frame for
		// Start and the first Update, so the first Print shows 0.02 s.
		Engine.Load();
		Engine.Frame(frame);
	}

	static GameObject Make(string name, Transform parent, float x, float y)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		obj.transform.localPosition = new Vector3(x, y, 0);
		return obj;
	}

	static UILabel Label(Transform parent, string text)
	{
		UILabel label = Make("Label", parent, 0, 0).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	UIPanel Panel(string name, bool tween, params string[] labels)
	{
		UIPanel panel = Make(name, uiRoot, 0, 0).AddComponent<UIPanel>();
		panel.alpha = 0;
		if (tween)
		{
			panel.gameObject.AddComponent<TweenAlpha>().duration = 0.3f;
		}
		foreach (string text in labels)
		{
			Label(panel.transform, text);
		}
		return panel;
	}

	static SpriteAnimation Animation(GameObject obj, MeshRenderer mesh, string name, int frames)
	{
		SpriteAnimation animation = obj.AddComponent<SpriteAnimation>();
		animation.mesh = mesh;
		animation.animData = new AnimData { animName = name, animPath = "Animations/" + name };
		for (int i = 0; i < frames; i++)
		{
			Resources.Add(animation.animData.animPath + "/" + i, new Texture2D { name = name + i });
		}
		return animation;
	}

	static string Sound(string name, float length)
	{
		GameObject obj = new GameObject(name);
		obj.AddComponent<AudioSource>().clip = new AudioClip { length = length };
		Resources.Add("Sounds/" + name, obj);
		return name;
	}

	/// <summary>
	/// A platform prefab: a "Mesh" child as wide as the platform holds its collider, and a bonus
	/// spawn point stands above it at each x given.
	/// </summary>
	static Platforma Platform(string name, float width, int bonusValue, int chance, params float[] spawns)
	{
		GameObject obj = new GameObject(name);
		Platforma platform = obj.AddComponent<Platforma>();
		platform.bonusValue = bonusValue;
		platform.random = chance;
		platform.bonusName = "Star";
		// Centred at width / 2, the mesh spans x 0 to width, so Platform0 covers 0 to 150; the
		// spawn points sit 30 above it.
		GameObject mesh = Make("Mesh", obj.transform, width / 2, 0);
		mesh.transform.localScale = new Vector3(width, 10, 1);
		mesh.tag = "Platforma";
		mesh.AddComponent<Collider2D>();
		foreach (float x in spawns)
		{
			Make("Spawn", obj.transform, x, 30).AddComponent<BonusSpawn>();
		}
		Engine.Prefab(obj);
		return platform;
	}

	public void Run(string command)
	{
		// Splitting on single spaces means a doubled space gives an empty word, so the command
		// falls through to the help line.
		string[] words = command.Split(' ');
		float seconds = 0;
		// A command is timed only with exactly two words and a number in invariant form, such as
		// 0.5.
		bool timed = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
		if (timed && words[0] == "wait")
		{
			Wait(seconds);
		}
		else if (timed && words[0] == "hold")
		{
			// Held for the given time, then released for one frame, so GetMouseButtonUp can see
			// the release against wasHeld.
			Input.mouseHeld = true;
			Wait(seconds);
			Input.mouseHeld = false;
			Wait(frame);
		}
		else if (words.Length == 2 && words[0] == "click" && buttons.ContainsKey(words[1]))
		{
			// NGUI presses a widget: the pointer is over the UI for the press.
			UICamera.isOverUI = true;
			// Pressed for one frame and released for one, then the callback runs; isOverUI stays
			// true until it returns.
			Input.mouseHeld = true;
			Wait(frame);
			Input.mouseHeld = false;
			Wait(frame);
			EventDelegate.Execute(new List<EventDelegate> { new EventDelegate(buttons[words[1]]) });
			UICamera.isOverUI = false;
		}
		else
		{
			// An unknown command advances no time and prints no state.
			Console.WriteLine("Commands: wait S, hold S, click " + string.Join("|", buttons.Keys));
			return;
		}
		if (Application.isPlaying)
		{
			Print();
		}
	}

	static void Wait(float seconds)
	{
		// The bound is seconds / frame rounded, so 1 s runs 60 frames and 0.005 s runs none.
		for (int i = 0; i < Math.Round(seconds / frame); i++)
		{
			Engine.Frame(frame);
		}
	}

	/// <summary>
	/// Walks the tree depth first, parent before children, skipping the root itself and any
	/// inactive object together with everything under it.
	/// </summary>
	public static IEnumerable<T> Under<T>(Transform root)
	{
		foreach (Transform child in root)
		{
			if (child.gameObject.activeSelf)
			{
				if (child.GetComponent<T>() != null)
				{
					yield return child.GetComponent<T>();
				}
				foreach (T item in Under<T>(child))
				{
					yield return item;
				}
			}
		}
	}

	/// <summary>
	/// The screen: each panel that shows, with its labels, the floating texts, the player and the
	/// platforms.
	/// </summary>
	public void Print()
	{
		Console.WriteLine("-- " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
		// Only panels with alpha above 0 are listed; each line gives every active label below the
		// panel, including those of nested panels.
		foreach (UIPanel panel in Under<UIPanel>(uiRoot).Where(item => item.alpha > 0))
		{
			Console.WriteLine("[" + panel.name + " " + panel.alpha.ToString("0.00", CultureInfo.InvariantCulture) + "] "
				+ string.Join(" | ", Under<UILabel>(panel.transform).Select(item => item.text)));
		}
		foreach (FlyObj item in Under<FlyObj>(flyText.transform))
		{
			Console.WriteLine("Text " + item.label1.text + " at " + item.transform.localPosition + " " + item.label1.color);
		}
		// Dead takes precedence over flying.
		Console.WriteLine("Player at " + player.transform.localPosition + (player.die ? ", dead" : player.fly ? ", flying" : "") + ", score " + player.score);
		Console.WriteLine("Platforms at " + string.Join(" ", Under<Platforma>(objects.transform).Select(item => item.transform.localPosition)));
	}
}
