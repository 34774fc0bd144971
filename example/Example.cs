using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Does Unity's part for the game: builds the scene in code with the game's classes, runs the frames
/// and passes typed taps, drags and button events, one command a line.
/// </summary>
public static class Example
{
	const float FrameTime = 1f / 30;

	public static void Main(string[] args)
	{
		Load(args.Length > 0 ? args[0] : "game");
		string line;
		while(!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	/// <summary>
	/// Loads the scene ("game" or "menu") and runs its first frame, which wakes it.
	/// </summary>
	public static void Load(string level)
	{
		Application.LoadLevel(level);
		Build(level == "game");
		Application.RunFrames(FrameTime);
	}

	/// <summary>
	/// Runs one command, then one frame.
	/// </summary>
	public static void Command(string line)
	{
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch(w.Length > 0 ? w[0] : "")
			{
				case "": return;
				case "click": Tap(w[1]); break;
				case "drag": Drag(int.Parse(w[1]), w.Length > 2 ? w[2] : null); break;
				case "call": Call(w[1], w[2], w.Skip(3).ToArray()); break;
				case "wait": Application.RunFrames(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "show": Show(); break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch(Exception e)
		{
			Console.WriteLine("error: " + (e.InnerException ?? e).Message);
		}
		Application.RunFrames(FrameTime);
	}

	/// <summary>
	/// What a tap reaches: an active object whose collider is on.
	/// </summary>
	static GameObject Reachable(string name)
	{
		GameObject go = GameObject.Find(name);
		return go && go.collider && go.collider.enabled ? go : null;
	}

	static void Tap(string name)
	{
		GameObject go = Reachable(name);
		if(go)
		{
			go.SendMessage("OnClick");
		}
		else
		{
			Console.WriteLine("nothing was hit at " + name);
		}
	}

	/// <summary>
	/// Drags the nth inventory item (from 1, in grid order) and releases it over target.
	/// </summary>
	static void Drag(int n, string target)
	{
		GameObject item = GameUIController.Instance.inventoryContainer.Cast<Transform>()
			.Where(t => t.gameObject.activeSelf).ElementAt(n - 1).gameObject;
		GameObject surface = Reachable(target);
		if(surface)
		{
			surface.SendMessage("OnDrop", item);
		}
		item.SendMessage("OnDragDropRelease", surface);
	}

	/// <summary>
	/// What a button's event does: calls the public method of the component on the object that has
	/// it, each argument taken as the parameter's type asks.
	/// </summary>
	static void Call(string name, string method, string[] args)
	{
		GameObject go = GameObject.Find(name);
		if(!go)
		{
			Console.WriteLine("no active object named " + name);
			return;
		}
		foreach(Component c in Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<Component>().Where(c => c.gameObject == go))
		{
			foreach(MethodInfo m in c.GetType().GetMethods())
			{
				ParameterInfo[] ps = m.GetParameters();
				if(m.Name == method && args.Length <= ps.Length && ps.Skip(args.Length).All(p => p.IsOptional))
				{
					m.Invoke(c, ps.Select((p, i) => i < args.Length ? Value(args[i], p.ParameterType) : p.DefaultValue).ToArray());
					return;
				}
			}
		}
		Console.WriteLine("no method " + method + " on " + name);
	}

	static object Value(string arg, Type type)
	{
		object value = type == typeof(GameObject) ? GameObject.Find(arg)
			: type == typeof(AudioClip) ? Clip(arg)
			: Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
		return value ?? throw new ArgumentException("no object or sound named " + arg);
	}

	/// <summary>
	/// Every active object as an indented tree, with the sprite it shows and a collider that is off.
	/// </summary>
	static void Show()
	{
		foreach(GameObject go in Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(g => !g.transform.parent))
		{
			Show(go.transform, "");
		}
		Console.WriteLine("timeScale " + Time.timeScale + ", volume " + AudioListener.volume);
	}

	static void Show(Transform t, string indent)
	{
		GameObject go = t.gameObject;
		UI2DSprite sprite2D = go.GetComponent<UI2DSprite>();
		UISprite sprite = go.GetComponent<UISprite>();
		UIButton button = go.GetComponent<UIButton>();
		string shown = sprite2D && sprite2D.sprite2D ? sprite2D.sprite2D.name : sprite ? sprite.spriteName : button ? button.normalSprite : null;
		Console.WriteLine(indent + go.name + (shown != null ? " [" + shown + "]" : "") + (go.collider && !go.collider.enabled ? " (collider off)" : ""));
		foreach(Transform child in t)
		{
			if(child.gameObject.activeSelf)
			{
				Show(child, indent + "  ");
			}
		}
	}

	// The scene, built as Unity would load it: objects, components and the fields a scene sets.

	static GameObject Obj(string name, GameObject parent, bool active = true, bool collider = false)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent ? parent.transform : null;
		go.SetActive(active);
		if(collider)
		{
			go.AddComponent<BoxCollider>();
		}
		return go;
	}

	static T Add<T>(string name, GameObject parent, bool active = true, bool collider = false) where T : Component
	{
		return Obj(name, parent, active, collider).AddComponent<T>();
	}

	static Sprite[] Sprites(params string[] names)
	{
		return names.Select(n => new Sprite { name = n }).ToArray();
	}

	static readonly Object[] sounds = Resources.LoadAll("Sounds");

	/// <summary>
	/// A sound of Resources/Sounds by name, as the scene and the tests take it.
	/// </summary>
	public static AudioClip Clip(string name)
	{
		return (AudioClip)sounds.FirstOrDefault(c => c.name == name);
	}

	static AudioClip[] Clips(params string[] names)
	{
		return names.Select(Clip).ToArray();
	}

	static void Build(bool game)
	{
		GameObject settings = Obj("Settings", null);
		settings.AddComponent<GameSettings>();
		settings.AddComponent<AdMob>();

		GameObject root = Obj("UI Root", null);
		SoundPlayer soundPlayer = Add<SoundPlayer>("SoundPlayer", root);
		soundPlayer.oneShotSoundsSource = soundPlayer.audio;
		soundPlayer.loopSoundSource = Add<AudioSource>("LoopSound", soundPlayer.gameObject);
		soundPlayer.sources = new[] { soundPlayer.oneShotSoundsSource, soundPlayer.loopSoundSource };

		MusicPlayer music = Add<MusicPlayer>("Music", root);
		music.playlist = Clips("track0", "track1", "track2");
		music.trackDelay = 1;

		ToggleImage toggle = Add<ToggleImage>("SoundButton", root, true, true);
		toggle.button = toggle.gameObject.AddComponent<UIButton>();
		toggle.trueSpriteName = "sound_on";
		toggle.falseSpriteName = "sound_off";
		Add<OpenUrl>("RateButton", root, true, true).andoidURL = "market://details?id=com.example.doctor";
		Add<DeactivateParentOnClickNGUI>("CloseButton", Obj("Panel", root), true, true);
		Add<PlaySound>("ClickButton", root, true, true).sounds = Clips("click");

		Menu menu = Add<Menu>("Menu", root);
		menu.menuType = game ? MenuType.GameMenu : MenuType.MainMenu;
		if(!game)
		{
			return;
		}
		menu.gameMenuButton = Obj("GameMenuButton", root, true, true);
		menu.gameMenu = Obj("GameMenu", root, false);
		menu.winMenu = Obj("WinPanel", root, false);
		menu.looseMenu = Obj("LosePanel", root, false);

		Add<GameController>("Game", root);
		GameUIController ui = Add<GameUIController>("GameUI", root);
		ui.levelTimerLabel = Add<UILabel>("LevelTimer", root);
		ui.resultTimerLabel = Add<UILabel>("ResultTimer", root);
		ui.inventoryContainer = Add<UIGrid>("Inventory", root).transform;
		ui.inventoryItemPrefab = Add<DroppableItem>("InventoryItem", Obj("Prefabs", root, false), true, true).gameObject;
		ui.inventoryItemPrefab.AddComponent<UISprite>();

		ui.patient = Obj("Patient", root);
		ui.patientSprite = ui.patient.AddComponent<UI2DSprite>();
		ui.defaultPatientSprite = Sprites("patient")[0];
		ui.patientSprite.sprite2D = ui.defaultPatientSprite;
		ui.levelsDefaultSprites = Sprites("patient1", "patient2", "patient3");
		ui.bed = Add<SelectLevel>("Bed", root).gameObject;
		ui.hurtButtons = new[] { Obj("HurtButton1", ui.bed, true, true), Obj("HurtButton2", ui.bed, true, true), Obj("HurtButton3", ui.bed, true, true) };
		ui.levels = new[]
		{
			Level("Level1", root, new[] { Items.Item1, Items.Item2 }, Clips("step1", "step2"), false),
			Level("Level2", root, new[] { Items.None, Items.Item3 }, Clips("step1", "step3"), true),
			Level("Level3", root, new[] { Items.Item1, Items.Item3 }, Clips("step2", "step3"), false)
		};

		ui.xrayBoard = Obj("XrayBoard", root, false, true);
		ui.xrayBoardSprite = ui.xrayBoard.AddComponent<UI2DSprite>();
		ui.xray = Obj("Xray", ui.xrayBoard, false);
		ui.xraySound = Clip("xray");
		ui.canShowColors = true;
		GameObject patients = Obj("Patients", root);
		ui.patientsSprites = new[] { Add<UI2DSprite>("Patient1", patients), Add<UI2DSprite>("Patient2", patients), Add<UI2DSprite>("Patient3", patients) };
		ui.patientSprites = Sprites("p1", "p2", "p3");
		ui.slots1 = Sprites("p1_slot1", "p2_slot1", "p3_slot1");
		ui.slots2 = Sprites("p1_slot2", "p2_slot2", "p3_slot2");
		ui.slots3 = Sprites("p1_slot3", "p2_slot3", "p3_slot3");
		ui.slots4 = Sprites("p1_slot4", "p2_slot4", "p3_slot4");
		ui.backButton = Obj("BackButton", root, false, true);
		ui.resetButton = Obj("ResetButton", root, false, true);
		ui.winMenu = Obj("WinMenu", root, false);
		ui.winSound = Clip("win");
		Obj("Lock", root, true, true);

		ActionsController actions = Add<ActionsController>("Actions", root);
		actions.gameActions = new GameAction[3];
		for(int i = 0; i < 3; i++)
		{
			actions.gameActions[i] = Add<GameAction>("Action" + (i + 1), actions.gameObject, i == 0);
		}
		PickableItem[] picks =
		{
			Pick("Pick1", actions.gameObject, Items.Item1, true),
			Pick("Pick2", actions.gameObject, Items.Item2, false),
			Pick("Pick3", actions.gameActions[2].gameObject, Items.Item3, false)
		};
		picks[2].collider.enabled = false;
		for(int i = 0; i < 3; i++)
		{
			actions.gameActions[i].pickableItems = new[] { picks[i] };
			actions.gameActions[i].relatedObjects = new[] { (BoxCollider)picks[i].collider };
		}
	}

	static GameObject Level(string name, GameObject root, Items[] steps, AudioClip[] sounds, bool disableObject)
	{
		DropContainer level = Add<DropContainer>(name, root, false, true);
		level.gameObject.AddComponent<UI2DSprite>();
		level.dropItem = steps;
		level.actionSounds = sounds;
		level.bpSprites = Sprites(name + "_0", name + "_1", name + "_2");
		level.disableObjectAfterAction = disableObject;
		level.disableColliderAfterAction = !disableObject;
		return level.gameObject;
	}

	static PickableItem Pick(string name, GameObject parent, Items item, bool active)
	{
		PickableItem pick = Add<PickableItem>(name, parent, true, true);
		pick.item = item;
		pick.active = active;
		pick.pickableObject = Sprites(item.ToString().ToLower())[0];
		pick.pickSound = Clip("pick");
		return pick;
	}
}
