// The console host: starts the game at the splash scene and runs typed commands, one a line, each a
// gesture or an event that the engine would deliver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// Shown in the error for an unknown command. Keep it in step with the case labels in Execute.
	/// </summary>
	const string Commands = "click slide touch untouch tilt axis key focus online move push wait show quit";
	/// <summary>
	/// How many of EngineHost.Records and EngineHost.Errors have already been printed, so Show and
	/// Run print only the entries added since. Start sets both back to 0.
	/// </summary>
	static int recordsShown, errorsShown;

	public static void Start()
	{
		// Sets the invariant culture on this thread and on new threads, so "0.5" parses and prints
		// the same whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Start can run again in one process: the engine state, the two push flags and the printed
		// counts go back to their starting values.
		EngineHost.Reset();
		PNS.isURLOpened = PNS.isBadgeClcked = false;
		recordsShown = errorsShown = 0;
		// Taps that were queued but not yet delivered are dropped before the new dispatcher
		// starts.
		TapDispatcher.Pending.Clear();
		// The dispatcher is created before the first scene loads and kept across loads, so taps
		// queued by click and slide reach every scene.
		GameObject taps = new GameObject("TapDispatcher");
		taps.AddComponent<TapDispatcher>();
		UnityEngine.Object.DontDestroyOnLoad(taps);
		// The build list must be set before LoadLevel(0). Index 0 is "01_Splash", the first entry
		// of Scenes.List.
		EngineHost.SetBuildList(Scenes.List, Scenes.Build);
		Application.LoadLevel(0);
		EngineHost.Step();
	}

	// Optional arguments: the device's screen, WIDTH HEIGHT DPI.
	public static void Main(string[] args)
	{
		// The screen is set only with exactly three arguments; any other count keeps the defaults.
		// A width or height that is not a whole number makes int.Parse throw before Start runs.
		if (args.Length == 3) {
			Screen.width = int.Parse(args[0]);
			Screen.height = int.Parse(args[1]);
			Screen.dpi = Number(args[2]);
		}
		Start();
		string line;
		// The loop stops at end of input or at a line that is "quit" after trimming. That line
		// never reaches Run, so it prints nothing.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			// When input comes from a file or pipe, each command is echoed so the output reads as
			// a transcript.
			if (Console.IsInputRedirected)
				Console.WriteLine("> " + line);
			Console.Write(Run(line));
		}
	}

	// Runs one command and returns what it printed (the stand-ins print what they record).
	public static string Run(string line)
	{
		// Captures whatever the game's scripts write during the command into the returned text.
		// The finally block restores the real console even when the command throws.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			// Splitting on a null separator splits on any whitespace, and empty pieces are
			// dropped, so "click   Btn_Play" gives two words.
			Execute(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries), output);
		}
		catch (IndexOutOfRangeException) {
			output.WriteLine("error: missing argument in '" + line.Trim() + "'");
		}
		catch (Exception e) {
			// Any other failure, such as a bad number or an unknown object, ends only this
			// command; the loop goes on.
			output.WriteLine("error: " + e.Message);
		}
		finally {
			Console.SetOut(console);
		}
		// Script errors added since the last command are reported after it, each once and only by
		// its first line.
		for (; errorsShown < EngineHost.Errors.Count; errorsShown++)
			output.WriteLine("script error: " + EngineHost.Errors[errorsShown].Split('\n')[0]);
		return output.ToString();
	}

	// Gestures and events run two frames (see Frame); states (touch, tilt, axis, online, move) hold until changed.
	static void Execute(string[] w, TextWriter output)
	{
		// Blank lines and lines starting with "#" do nothing, so scripts can carry comments.
		if (w.Length == 0 || w[0].StartsWith("#"))
			return;
		switch (w[0]) {
		case "click":
			GameObject tapped = Find(w[1]);
			// The tap is queued rather than sent now; TapDispatcher's Update delivers it during
			// the next frame.
			TapDispatcher.Pending.Add(() => tapped.SendMessage("OnClick"));
			Frame();
			break;
		case "slide":
			Slide(Find(w[1]), Number(w[2]));
			Frame();
			break;
		case "touch":
			// Pairs of numbers become touch points. "touch 10 20 30 40" has five words, (5 - 1) /
			// 2 = 2 points: (10, 20) and (30, 40). An odd trailing number is ignored.
			Vector2[] touches = new Vector2[(w.Length - 1) / 2];
			for (int i = 0; i < touches.Length; i++)
				touches[i] = new Vector2(Number(w[1 + 2 * i]), Number(w[2 + 2 * i]));
			EngineHost.Touches = touches;
			break;
		case "untouch":
			EngineHost.Touches = new Vector2[0];
			break;
		case "tilt":
			// y defaults to 0 when only x is given; z is always -1.
			EngineHost.Acceleration = new Vector3(Number(w[1]), w.Length > 2 ? Number(w[2]) : 0, -1);
			break;
		case "axis":
			EngineHost.SetAxis(w[1], Number(w[2]));
			break;
		case "key":
			// Key names are matched ignoring case, so "escape" gives KeyCode.Escape. An unknown
			// name makes Enum.Parse throw, which is reported as an error.
			EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
			Frame();
			break;
		case "focus":
			EngineHost.Focus(On(w[1]));
			Frame();
			break;
		case "online":
			EngineHost.Online = On(w[1]);
			break;
		case "move":
			Move(Find(w[1]), w);
			break;
		case "push":
			// The badge word is required; the URL defaults to an empty string.
			GoogleCloudMessaging.queueNotification(new Dictionary<string, object> { { "badge", w[1] }, { "open_url", w.Length > 2 ? w[2] : "" } });
			Frame();
			break;
		case "wait":
			EngineHost.Run(Number(w[1]));
			break;
		case "show":
			// With a name, the remaining words are joined by single spaces, so a name containing
			// spaces still works.
			output.Write(w.Length > 1 ? ShowObject(string.Join(" ", w.Skip(1))) : Show());
			break;
		default:
			output.WriteLine("error: unknown command '" + w[0] + "' (" + Commands + ")");
			break;
		}
	}

	// The frame that delivers it, and one more so that what it showed or loaded has started.
	static void Frame()
	{
		EngineHost.Step();
		EngineHost.Step();
	}

	static GameObject Find(string name)
	{
		// GameObject.Find sees only active objects, so the buttons of a hidden screen cannot be
		// clicked until the screen is shown.
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new Exception("no active object '" + name + "'");
		return go;
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static bool On(string text)
	{
		// Matching is case sensitive: any other word, including "off", "0" or "On", means false.
		return text == "on" || text == "true" || text == "1";
	}

	// A slider or toggle moved by hand: it notifies where the scene wired it.
	static void Slide(GameObject go, float value)
	{
		// All three components are looked up now, so a wrong object is reported at once rather
		// than during the next frame.
		ChangeMessage change = go.GetComponent<ChangeMessage>();
		UISlider slider = go.GetComponent<UISlider>();
		UIToggle toggle = go.GetComponent<UIToggle>();
		if (change == null && slider == null && toggle == null)
			throw new Exception("'" + go.name + "' is no slider or toggle");
		// The change is queued like a tap. ChangeMessage is preferred because it also notifies its
		// target; otherwise the widget is set directly, and any nonzero value checks a toggle.
		TapDispatcher.Pending.Add(() => {
			if (change != null)
				change.Set(value);
			else if (slider != null)
				slider.value = value;
			else
				toggle.value = value != 0;
		});
	}

	// The physics' part: place, turn about y (and roll, as on a slope), and give a speed along the heading.
	static void Move(GameObject go, string[] w)
	{
		// The words are name, x, y, z, then optional yaw, speed and roll. For example, "move ROVER
		// 0 0 0 90 5" puts the rover at the origin facing +x with velocity (5, 0, 0).
		go.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
		if (w.Length > 5)
			go.transform.rotation = Quaternion.Euler(0, Number(w[5]), w.Length > 7 ? Number(w[7]) : 0);
		// The velocity is set whenever there is a rigidbody: to zero when no speed is given, so a
		// bare move also stops the object.
		if (go.rigidbody != null)
			go.rigidbody.velocity = go.transform.forward * (w.Length > 6 ? Number(w[6]) : 0);
	}

	/// <summary>
	/// An object with any one of these components counts as a button. Show lists such objects under
	/// buttons and keeps them off the screens line.
	/// </summary>
	static readonly Type[] Clickable = { typeof(UIBtn_Control), typeof(ButtonMessage), typeof(SendLevelInfo), typeof(Dummy_Pedal), typeof(LevelSucess_Debug) };

	static bool IsButton(GameObject go)
	{
		return Clickable.Any(type => go.GetComponent(type) != null);
	}

	static string Show()
	{
		StringBuilder s = new StringBuilder();
		// Destroyed objects and objects under an inactive parent are left out of every list.
		List<GameObject> active = EngineHost.Objects.Where(go => go != null && go.activeInHierarchy).ToList();
		GlobalFunctions game = GlobalFunctions.GameControl;
		s.AppendLine("scene " + Application.loadedLevelName + (game != null && game.isPause ? ", paused" : "")
			+ ", banner " + (MoPubEvents.bannerVisible ? "shown" : "hidden"));
		// A screen is any active object whose name contains "Screen", or "levelUp", that is not
		// itself a button.
		Line(s, "screens", " ", active.Where(go => (go.name.Contains("Screen") || go.name == "levelUp") && !IsButton(go)).Select(go => go.name));
		Line(s, "buttons", " ", active.Where(IsButton).Select(go => go.name));
		// Empty labels give null and are dropped by Each. Line breaks are flattened so the
		// category stays on one line.
		Line(s, "labels", " | ", Each<UILabel>(active, label => label.text == "" ? null : label.name + ": " + label.text.Replace("\n", " ")));
		Line(s, "sliders", " ", Each<UISlider>(active, slider => slider.name + "=" + Fmt(slider.value)));
		Line(s, "toggles", " ", Each<UIToggle>(active, toggle => toggle.name + "=" + (toggle.value ? "on" : "off")));
		for (; recordsShown < EngineHost.Records.Count; recordsShown++)
			s.AppendLine("  " + EngineHost.Records[recordsShown]);
		return s.ToString();
	}

	static IEnumerable<string> Each<T>(List<GameObject> objects, Func<T, string> describe) where T : Component
	{
		// Objects without a T component are skipped, and a null description drops that object.
		return objects.Select(go => go.GetComponent<T>()).Where(c => c != null).Select(describe).Where(text => text != null);
	}

	static void Line(StringBuilder s, string title, string separator, IEnumerable<string> items)
	{
		// A category with no items prints no line.
		if (items.Any())
			s.AppendLine(title + ": " + string.Join(separator, items));
	}

	// One line for the object, then one line per component with its public fields.
	static string ShowObject(string name)
	{
		// Inactive objects are not seen by GameObject.Find, so they are looked up by exact name in
		// EngineHost.Objects.
		GameObject go = GameObject.Find(name) ?? EngineHost.Objects.FirstOrDefault(o => o != null && o.name == name);
		if (go == null)
			return "error: no object '" + name + "'\n";
		StringBuilder s = new StringBuilder();
		Transform t = go.transform;
		// If activeSelf is true but activeInHierarchy is false, the object itself is on but an
		// ancestor is off.
		s.AppendLine(go.name + (go.activeInHierarchy ? " active" : go.activeSelf ? " in an inactive parent" : " inactive") + " tag=" + go.tag
			+ " layer=" + go.layer + " pos=" + Fmt(t.position) + " rot=" + Fmt(t.eulerAngles) + (t.parent != null ? " parent=" + t.parent.name : ""));
		foreach (Component c in go.GetComponents<Component>())
			if (!(c is Transform))
				s.AppendLine(("  " + c.GetType().Name + (c is Behaviour && !((Behaviour)c).enabled ? " (disabled)" : "") + ": " + Members(c)).TrimEnd(' ', ':'));
		return s.ToString();
	}

	// The game's scripts keep their state in fields; the engine's and plugins' stand-ins may use properties.
	static string Members(Component c)
	{
		List<string> parts = new List<string>();
		const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
		// Walks from the component's own type toward its bases and stops before the engine's base
		// classes. DeclaredOnly lists each member once, at the type that declares it.
		for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
			foreach (FieldInfo f in t.GetFields(flags))
				parts.Add(f.Name + "=" + Fmt(f.GetValue(c)));
			// Properties are read only for types outside the assembly that holds roverHealth.
			// Indexers and names already listed are skipped, and a getter that throws is left out.
			if (t.Assembly != typeof(roverHealth).Assembly)
				foreach (PropertyInfo p in t.GetProperties(flags))
					if (p.CanRead && p.GetIndexParameters().Length == 0 && !parts.Any(part => part.StartsWith(p.Name + "=")))
						try {
							parts.Add(p.Name + "=" + Fmt(p.GetValue(c)));
						}
						catch (Exception) {
						}
		}
		return string.Join(" ", parts);
	}

	static string Fmt(object v, int depth = 0)
	{
		switch (v) {
		case null: return "null";
		// This case must come before the UnityEngine.Object case, which would print only the name.
		// Depth 1 reduces the texture to its name.
		case Material m: return m.name + "{texture=" + Fmt(m.mainTexture, 1) + " offset=" + Fmt(m.GetTextureOffset("_MainTex")) + "}";
		// The engine's == reports a destroyed object as null. An object with an empty name is
		// shown by its type name.
		case UnityEngine.Object o: return o == null ? "null" : o.name != "" ? o.name : o.GetType().Name;
		case string text: return "\"" + Short(text.Replace("\n", "\\n")) + "\"";
		// Zero, including -0, prints "0". Other values get at most three decimals: 1.23456 gives
		// "1.235".
		case float f: return f == 0 ? "0" : f.ToString("0.###", CultureInfo.InvariantCulture);
		case double d: return d.ToString("0.###", CultureInfo.InvariantCulture);
		case Vector2 v2: return "(" + Fmt(v2.x) + ", " + Fmt(v2.y) + ")";
		case Vector3 v3: return "(" + Fmt(v3.x) + ", " + Fmt(v3.y) + ", " + Fmt(v3.z) + ")";
		case LayerMask mask: return mask.value.ToString();
		// Matrix4x4's indexer is column-major, so m[i % 4 * 4 + i / 4] walks the matrix row by
		// row: i = 1 reads m[4], row 0 column 1. A ";" closes each row but the last.
		case Matrix4x4 m: return "[" + string.Join(" ", Enumerable.Range(0, 16).Select(i => Fmt(m[i % 4 * 4 + i / 4]) + (i % 4 == 3 && i < 15 ? ";" : ""))) + "]";
		// A list of more than eight items prints only its count. Its elements are formatted one
		// level deeper, so they are never expanded into fields.
		case IList list: return list.Count > 8 ? "[" + list.Count + " items]" : "[" + string.Join(", ", list.Cast<object>().Select(x => Fmt(x, depth + 1))) + "]";
		}
		Type type = v.GetType();
		FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
		// Types without a namespace that have public fields are expanded field by field, but only
		// at the top level.
		if (depth == 0 && type.Namespace == null && !type.IsEnum && fields.Length > 0)
			return "{" + string.Join(" ", fields.Select(f => f.Name + "=" + Fmt(f.GetValue(v), 1))) + "}";
		return Short(v.ToString().Replace("\n", " "));
	}

	static string Short(string text)
	{
		// Text longer than 60 characters becomes its first 57 characters plus "...", 60 in all.
		return text.Length > 60 ? text.Substring(0, 57) + "..." : text;
	}
}
