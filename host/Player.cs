// The text-mode player: does Unity's part for this project on the UnityEngine stand-in. It builds a
// screen's objects in code (the scenes are not written; the art is blank placeholders), runs frames
// at 30 a second and takes typed commands, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player
{
	public static void Main(string[] args)
	{
		Run(args, Console.In);
	}

	/// <summary>
	/// Runs SCENE [Class.field=value ...] on the commands in input, until LoadLevel or Quit is asked
	/// for or the input ends; then the scene ends.
	/// </summary>
	public static void Run(string[] args, TextReader input)
	{
		// Each Class.field=value argument is set before the scene is built; Split with a count of
		// 2 keeps any later '=' in the value, and ChangeType turns the text into the field's type,
		// "3" into an int and "true" into a bool.
		foreach (string arg in args.Where(a => a.Contains('=')))
		{
			string[] pair = arg.Split('=', 2);
			FieldInfo field = Field(pair[0]);
			field?.SetValue(null, Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
		}
		try
		{
			// The first argument without '=' names the scene, menu by default; for an unknown one
			// only the finally block runs.
			if (!Build(args.FirstOrDefault(a => !a.Contains('=')) ?? "menu")) return;
			// One frame first runs Start and OnGUI, so show and click already see the scene's GUI
			// calls.
			Frames(1);
			// Reading stops once a script asks for LoadLevel or Quit.
			string line;
			while (Application.request == null && (line = input.ReadLine()) != null) Command(line.Trim());
		}
		finally
		{
			// Always clears the static engine state, so the next Run starts afresh.
			Engine.EndScene();
		}
	}

	static bool Build(string scene)
	{
		switch (scene)
		{
		case "menu":
			GUIMainMenu menu = new GameObject("GUIMainMenu").AddComponent<GUIMainMenu>();
			menu.controlsTexture = new Texture2D(256, 128);
			menu.gs = Skin(4);
			return true;
		case "result":
			GUIResult result = new GameObject("GUIResult").AddComponent<GUIResult>();
			result.guiskin_ex = Skin(2);
			result.WinEffect = new GameObject("WinEffect");
			return true;
		case "shop":
			weapon_shop shop = new GameObject("weapon_shop").AddComponent<weapon_shop>();
			shop.backBtn = new GameObject("back");
			shop.itemtableGrid = new GameObject("itemtableGrid");
			shop.itemWeapon = new GameObject("itemWeapon").AddComponent<UIAtlas>();
			// Slots item0 to item17, each matched by one 96x64 atlas sprite named "(0)" to "(17)".
			for (int i = 0; i < 18; i++)
			{
				GameObject slot = Child(shop.itemtableGrid, "item" + i);
				Child(slot, "gold").AddComponent<UILabel>();
				Child(slot, "new").AddComponent<UILabel>();
				Child(slot, "name").AddComponent<UILabel>();
				Child(slot, "background").AddComponent<UISprite>();
				Child(slot, "icon").AddComponent<UISprite>();
				shop.itemWeapon.spriteList.Add(new UISpriteData { name = "(" + i + ")", width = 96, height = 64 });
			}
			return true;
		case "touch":
			GameObject mainCamera = new GameObject("Main Camera");
			mainCamera.transform.position = new Vector3(0, 1, -10);
			mainCamera.AddComponent<Camera>();
			mainCamera.AddComponent<NewBehaviourScript>().gt = new GameObject("GUIText").AddComponent<GUIText>();
			new GameObject("Sphere");
			new GameObject("EasyTouch").AddComponent<EasyTouch>();
			return true;
		}
		Console.WriteLine("no scene " + scene + "; the scenes are menu, result, shop and touch");
		return false;
	}

	static GUISkin Skin(int customStyles)
	{
		GUISkin skin = new GUISkin();
		// Gives a skin with n blank styles in customStyles.
		skin.customStyles = Enumerable.Range(0, customStyles).Select(i => new GUIStyle()).ToArray();
		return skin;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		// Child order fixes GetChild indexes: in a shop slot gold is 0, new 1, name 2, background
		// 3 and icon 4.
		child.transform.parent = parent.transform;
		return child;
	}

	// A static field of the game's classes, named Class.field.
	static FieldInfo Field(string name)
	{
		// LevelManager.winner gives type LevelManager and field winner; the type is looked up in
		// the game's own assembly.
		int dot = name.LastIndexOf('.');
		FieldInfo field = dot < 0 ? null : typeof(GUIMainMenu).Assembly.GetType(name.Substring(0, dot))?.GetField(name.Substring(dot + 1));
		if (field == null) Console.WriteLine("no field " + name);
		return field;
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && Application.request == null; i++) Engine.Frame();
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static void Command(string line)
	{
		// A blank line gives no first word and does nothing.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
		case null:
			break;
		case "wait":
			// Seconds become frames at 30 a second, rounded: wait 4.9 runs 147 frames and wait 0.2
			// runs 6.
			Frames((int)Math.Round(Number(words[1]) * Engine.framesPerSecond));
			break;
		case "click":
			// The name is the rest of the line after click, so it may hold spaces.
			Click(line.Substring(5).Trim());
			break;
		case "mouse":
			Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
			break;
		case "tap":
			Press(Input.mousePosition, Input.mousePosition);
			break;
		case "drag":
			Press(new Vector3(Number(words[1]), Number(words[2]), 0), new Vector3(Number(words[3]), Number(words[4]), 0));
			break;
		case "fingers":
			Input.touchCount = int.Parse(words[1]);
			break;
		case "key":
			// The key is down for one frame only, so GetKeyDown sees it once.
			Input.keyDown = Enum.Parse<KeyCode>(words[1]);
			Frames(1);
			Input.keyDown = KeyCode.None;
			break;
		case "show":
			Show();
			break;
		case "get":
			FieldInfo field = Field(words[1]);
			object value = field?.GetValue(null);
			if (field != null) Console.WriteLine(words[1] + " = " + (value is Array array ? string.Join(",", array.Cast<object>()) : value));
			break;
		default:
			Console.WriteLine("unknown command " + words[0]);
			break;
		}
	}

	// Presses at from, moves to to over several frames when they differ, then releases.
	static void Press(Vector3 from, Vector3 to)
	{
		// One frame pressed, up to five frames each moving a fifth of the way, then one released:
		// drag 100 100 300 150 passes (140, 110), (180, 120) and on to (300, 150) in seven frames,
		// while a tap takes two.
		Input.mousePosition = from;
		Input.mouseDown = Input.mouseHeld = true;
		Frames(1);
		Input.mouseDown = false;
		for (int step = 1; step <= 5 && (from.x != to.x || from.y != to.y); step++)
		{
			Input.mousePosition = from + (to - from) * (step / 5f);
			Frames(1);
		}
		Input.mouseHeld = false;
		Input.mouseUp = true;
		Frames(1);
		Input.mouseUp = false;
	}

	static void Click(string name)
	{
		// The latest button with that text among the last frame's GUI calls is pressed at its
		// centre, with y flipped because GUI y runs down: x 144, y 112, 256 by 128 gives (272,
		// 304) on the 480-high screen.
		GUI.Drawn button = GUI.drawn.LastOrDefault(d => d.kind == "Button" && d.text == name);
		GameObject go = GameObject.Find(name);
		UIEventListener listener = go?.GetComponent<UIEventListener>();
		if (button != null)
		{
			Vector3 centre = new Vector3(button.rect.x + button.rect.width / 2, Screen.height - button.rect.y - button.rect.height / 2, 0);
			Press(centre, centre);
		}
		else if (listener != null && listener.onClick != null)
		{
			// A listener is called directly, with no frame run.
			listener.onClick(go);
		}
		else
		{
			Console.WriteLine("no button or object " + name);
		}
	}

	static void Show()
	{
		// The last frame's GUI calls come first, then each object in the order it was made.
		foreach (GUI.Drawn d in GUI.drawn) Console.WriteLine(d);
		foreach (GameObject go in GameObject.all)
		{
			string line = go.name + " " + go.transform.position + (go.activeSelf ? "" : " inactive");
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			GUIText guiText = go.GetComponent<GUIText>();
			if (label != null) line += " label \"" + label.text + "\"";
			if (sprite != null) line += " sprite " + sprite.spriteName + " " + sprite.width + "x" + sprite.height;
			if (guiText != null) line += " text \"" + guiText.text + "\"";
			Console.WriteLine(line);
		}
	}
}
