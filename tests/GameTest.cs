using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string Dir = Path.Combine(Path.GetTempPath(), "rovertest-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Dir);
		Start();
	}

	public void Dispose() => Directory.Delete(Dir, true);

	// The plugins' static state as at a process start, then the game from its splash (settled on the intro).
	protected static void Start(bool settle = true)
	{
		foreach (Type t in new[] { typeof(GoogleCloudMessagingManager), typeof(GoogleCloudMessaging), typeof(GoogleIABManager), typeof(GoogleIAB), typeof(MoPubAndroidManager), typeof(MoPubEvents) })
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (typeof(Delegate).IsAssignableFrom(f.FieldType))
					f.SetValue(null, null);
				else if (f.GetValue(null) is IList list)
					list.Clear();
				else if (f.FieldType == typeof(bool))
					f.SetValue(null, false);
		Player.Start();
		if (settle)
			Run("wait 0.1");
	}

	protected static GlobalFunctions G => GlobalFunctions.GameControl;

	protected static string Run(params string[] commands) => string.Concat(commands.Select(Player.Run));

	protected static GameObject O(string name) => GameObject.Find(name) ?? EngineHost.Objects.FirstOrDefault(o => o != null && o.name == name);

	protected static T C<T>(string name) where T : Component => O(name).GetComponent<T>();

	protected static bool On(string name) => O(name) != null && O(name).activeInHierarchy;

	protected static string Label(string name) => C<UILabel>(name).text;

	protected static string Scene => Application.loadedLevelName;

	protected static int Count(string record) => EngineHost.Records.Count(r => r.StartsWith(record));

	// The level selection, past the first-run screens, with level n open (saved through the game).
	protected static void Select(int n = 1)
	{
		G.playedBefore = true;
		G.SavePlayerData();
		G.levelData[n - 1].isLocked = false;
		G.SaveLevelData();
		Run("click Btn_Play");
	}

	// Level n from the selection through its loading scene; started and the rover woken unless told otherwise.
	protected static roverHealth Level(int n, bool start = true)
	{
		Select(n);
		Run("click Btn_Level" + n.ToString("00"), "click Btn_StartMission");
		if (start)
			Run("click Btn_StartMission", "click Dummy_Pedal");
		return C<roverHealth>("ROVER");
	}

	// A win from the debug star button, through LevelSuccess and its camera fade.
	protected static void Win() => Run("click Star3", "wait 2.1");
}
