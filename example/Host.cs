// The host's part that Unity plays for the scripts: it registers every scene and resource, built in code with blank
// art, runs the frame loop of the stand-in engine, takes the typed commands and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public partial class Host
{
	/// <summary>Grid cells for GUITextures, 10 across and 10 down, so that no two of one screen overlap.</summary>
	const int Columns = 10, CellWidth = 80, CellHeight = 48;
	int slot;

	public Host(int seed = 1)
	{
		Engine.Reset();
		// A new run of the game: the scripts' static state starts over too.
		typeof(GlobalVars).TypeInitializer.Invoke(null, null);
		UnityEngine.Random.seed = seed;
		AddMenus();
		AddLevels();
	}

	public void Start() { Go("Logo"); }

	/// <summary>One frame; when it loaded another scene, that scene's first frame too, so that what shows has started.</summary>
	static void Frame()
	{
		string scene = Application.loadedLevelName;
		Engine.Frame();
		if (Application.loadedLevelName != scene) Engine.Frame();
	}

	/// <summary>Opens a scene at once and runs its first frame.</summary>
	public void Go(string scene)
	{
		Engine.LoadLevel(scene);
		Frame();
	}

	public string Scene { get { return Application.loadedLevelName; } }

	/// <summary>Runs one command; false once the game has quit or on "quit".</summary>
	public bool Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "press": Press(arg); break;
			case "release": Release(arg); break;
			case "click": Click(arg); break;
			case "key":
				if (arg != "escape") throw new ArgumentException("only the escape key is known");
				Input.keyDown = KeyCode.Escape;
				Frame();
				break;
			case "wait": Wait(Number(arg)); break;
			case "pinch": Pinch(Number(arg)); break;
			case "tap": Tap((int)Number(arg)); break;
			case "axis":
				Input.vertical = Number(arg);
				Frame();
				break;
			case "quit": return false;
			default: throw new ArgumentException("unknown command: " + words[0]);
		}
		return !Engine.QuitRequested;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public void Press(string name) { Mouse(PointOf(name), true); }

	public void Release(string name) { Mouse(PointOf(name), false); }

	/// <summary>Press and release at the same point, even when the press closed what was there.</summary>
	public void Click(string name)
	{
		Vector3 point = PointOf(name);
		Mouse(point, true);
		Mouse(point, false);
	}

	static void Mouse(Vector3 point, bool down)
	{
		Input.mousePosition = point;
		Input.mouseDown = down;
		Input.mouseUp = !down;
		Frame();
	}

	/// <summary>Frames for that many seconds at normal speed; game time runs on at Time.timeScale.</summary>
	public void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0 && !Engine.QuitRequested; i--) Frame();
	}

	/// <summary>Two touches moving apart by that many pixels over ten frames, or together when negative.</summary>
	public void Pinch(float pixels)
	{
		Vector2 centre = new Vector2(Screen.width / 2, Screen.height / 2);
		float gap = 150;
		Touches(TouchPhase.Began, centre, gap, 0);
		for (int i = 0; i < 10; i++)
		{
			gap += pixels / 20;
			Touches(TouchPhase.Moved, centre, gap, pixels / 20);
		}
		Touches(TouchPhase.Ended, centre, gap, 0);
	}

	static void Touches(TouchPhase phase, Vector2 centre, float gap, float moved)
	{
		Input.touches = new[]
		{
			new Touch { fingerId = 0, phase = phase, position = centre - new Vector2(gap, 0), deltaPosition = new Vector2(-moved, 0) },
			new Touch { fingerId = 1, phase = phase, position = centre + new Vector2(gap, 0), deltaPosition = new Vector2(moved, 0) }
		};
		Frame();
	}

	/// <summary>Quick taps at the middle of the screen, a frame down and a frame up each.</summary>
	public void Tap(int count)
	{
		Vector2 centre = new Vector2(Screen.width / 2, Screen.height / 2);
		for (int i = 0; i < count; i++)
			foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
			{
				Input.touches = new[] { new Touch { phase = phase, position = centre } };
				Frame();
			}
	}

	/// <summary>GUITextures shown on the screen.</summary>
	static IEnumerable<GUITexture> Textures()
	{
		return Engine.Objects.Where(g => g.active).Select(g => g.guiTexture).Where(t => t != null && t.enabled && OnScreen(Centre(t)));
	}

	static Vector3 Centre(GUITexture t)
	{
		Rect r = t.screenRect;
		return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 1);
	}

	/// <summary>Objects of the 3D world with a collider in the main camera's view.</summary>
	static IEnumerable<Collider> Clickable()
	{
		Camera camera = Camera.main;
		if (camera == null) return new Collider[0];
		return Engine.Objects.Where(g => g.active).Select(g => g.collider).Where(c => c != null && c.enabled && OnScreen(camera.WorldToScreenPoint(c.bounds.center)));
	}

	static bool OnScreen(Vector3 p) { return p.z > 0 && p.x >= 0 && p.x < Screen.width && p.y >= 0 && p.y < Screen.height; }

	/// <summary>The centre on screen of a visible GUITexture (the last made) or else a clickable object with that name.</summary>
	public Vector3 PointOf(string name)
	{
		GUITexture t = Textures().LastOrDefault(x => x.name == name);
		if (t != null) return Centre(t);
		Collider c = Clickable().FirstOrDefault(x => x.name == name);
		if (c == null) throw new ArgumentException("nothing named " + name + " can be clicked");
		return Camera.main.WorldToScreenPoint(c.bounds.center);
	}

	public GUITexture Texture(string name) { return Textures().LastOrDefault(x => x.name == name); }

	public string Text(string name)
	{
		GameObject g = Engine.Objects.LastOrDefault(x => x.name == name && x.active && x.guiText != null);
		return g == null ? null : g.guiText.text;
	}

	/// <summary>What the screen shows, and what was logged or opened since the last call.</summary>
	public string Show()
	{
		StringBuilder s = new StringBuilder();
		s.AppendFormat(CultureInfo.InvariantCulture, "== {0}  time {1:F2} s{2} ==\n", Scene, UnityEngine.Time.time, UnityEngine.Time.timeScale == 1 ? "" : "  speed x" + UnityEngine.Time.timeScale);
		foreach (GUITexture t in Textures())
		{
			Rect r = t.screenRect;
			s.AppendFormat(CultureInfo.InvariantCulture, "  [{0}] {1} at {2:F0},{3:F0}\n", t.name, t.texture == null ? "-" : t.texture.name, r.x, r.y);
		}
		foreach (GameObject g in Engine.Objects.Where(g => g.active && g.guiText != null && g.guiText.enabled && g.guiText.text != ""))
			s.AppendFormat("  \"{0}\": {1}\n", g.name, g.guiText.text.Replace("\n", " "));
		foreach (KeyValuePair<Rect, Texture> d in Engine.Drawn)
			s.AppendFormat(CultureInfo.InvariantCulture, "  bar {0} {1:F0}x{2:F0} at {3:F0},{4:F0}\n", d.Value == null ? "-" : d.Value.name, d.Key.width, d.Key.height, d.Key.x, d.Key.y);
		string world = string.Join(", ", Clickable().GroupBy(c => c.name).Select(g =>
		{
			Vector3 p = Camera.main.WorldToScreenPoint(g.First().bounds.center);
			return string.Format(CultureInfo.InvariantCulture, "{0}{1} at {2:F0},{3:F0}", g.Key, g.Count() > 1 ? " x" + g.Count() : "", p.x, p.y);
		}));
		if (world != "") s.Append("  world: ").Append(world).Append('\n');
		foreach (Flechas f in Engine.Objects.Where(g => g.active).Select(g => g.GetComponent<Flechas>()).Where(f => f != null))
			s.AppendFormat(CultureInfo.InvariantCulture, "  {0} alpha {1}\n", f.name, string.Join(" ", new[] { f.flecha1, f.flecha2, f.flecha3, f.flecha4 }.Select(a => a.renderer.material.color.a.ToString(CultureInfo.InvariantCulture))));
		foreach (LineRenderer l in Engine.Objects.Where(g => g.active).Select(g => g.GetComponent<LineRenderer>()).Where(l => l != null && l.enabled))
		{
			Vector3 p = Camera.main.WorldToScreenPoint(l.transform.position);
			s.AppendFormat(CultureInfo.InvariantCulture, "  beam {0:F1} long from {1:F0},{2:F0}\n", Vector3.Distance(l.positions[0], l.positions[1]), p.x, p.y);
		}
		// Clones and hint markers that are neither buttons nor in the world list: effects, popups, marks on other objects.
		string made = string.Join(", ", Engine.Objects.Where(g => g.active && (g.name.EndsWith("(Clone)") || g.GetComponent<Help>() != null) && g.collider == null
			&& g.guiTexture == null).Select(g => g.name + (g.transform.parent == null ? "" : " on " + g.transform.parent.name)).Distinct());
		if (made != "") s.Append("  also: ").Append(made).Append('\n');
		foreach (string line in Engine.Log) s.Append("  log: ").Append(line).Append('\n');
		Engine.Log.Clear();
		if (Engine.QuitRequested) s.Append("  the game quit\n");
		return s.ToString();
	}

	// Building scenes and resources.

	static GameObject Make(string name, Transform parent, Vector3 position)
	{
		GameObject g = new GameObject(name);
		g.transform.position = position;
		if (parent != null) g.transform.parent = parent;
		return g;
	}

	/// <summary>A script on a new object at position, its unset fields filled as an inspector would (see Fill).</summary>
	T Script<T>(string name, Vector3 position, params string[] skip) where T : MonoBehaviour
	{
		T script = Make(name, null, position).AddComponent<T>();
		Fill(script, "", skip);
		return script;
	}

	/// <summary>
	/// Fills a script's unset public fields: a child GUITexture in the next free grid cell (an "s" field over its twin),
	/// a child GUIText, a blank texture or clip named after the field; adds an AudioSource with a clip named "music".
	/// </summary>
	void Fill(MonoBehaviour script, string prefix, params string[] skip)
	{
		Transform owner = script.transform;
		Dictionary<string, GUITexture> made = new Dictionary<string, GUITexture>();
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(script) != null || skip.Contains(f.Name) || f.DeclaringType.Assembly == typeof(MonoBehaviour).Assembly) continue;
			string name = prefix == "" ? f.Name : prefix + char.ToUpper(f.Name[0]) + f.Name.Substring(1);
			if (f.FieldType == typeof(GUITexture))
			{
				GUITexture twin;
				Vector3 at = f.Name.Length > 1 && f.Name[0] == 's' && made.TryGetValue(f.Name.Substring(1), out twin) ? twin.transform.position : Cell(slot++);
				GUITexture t = Make(name, owner, at).AddComponent<GUITexture>();
				t.texture = new Texture2D(name);
				t.pixelInset = new Rect(-CellWidth / 2 + 4, -CellHeight / 2 + 6, CellWidth - 8, CellHeight - 12);
				made[f.Name] = t;
				f.SetValue(script, t);
			}
			else if (f.FieldType == typeof(GUIText)) f.SetValue(script, Make(name, owner, owner.position).AddComponent<GUIText>());
			else if (f.FieldType == typeof(Texture2D) || f.FieldType == typeof(Texture)) f.SetValue(script, new Texture2D(name));
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(name, 1));
		}
		if (script.audio == null) script.gameObject.AddComponent<AudioSource>().clip = new AudioClip("music", 120);
	}

	/// <summary>The centre of a grid cell in viewport units, counted from the top left; a popup at rest sits at (0.5, 0.5).</summary>
	static Vector3 Cell(int index)
	{
		return new Vector3((index % Columns * CellWidth + CellWidth / 2f) / 800, 1 - (index / Columns * CellHeight + CellHeight / 2f) / 480, 0);
	}

	/// <summary>A popup prefab whose root rests at the screen's centre, so that its children land in their grid cells there.</summary>
	T Popup<T>(int firstCell, params string[] skip) where T : MonoBehaviour
	{
		slot = firstCell;
		T script = Script<T>("popup", new Vector3(0.5f, 0.5f, 0), skip);
		script.transform.position = Vector3.zero;
		return script;
	}
}
