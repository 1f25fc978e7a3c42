using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using System.Text;
using System.Text.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as a new process of the host would: the game, its stand-ins and the host are loaded
// afresh (so every static starts anew), prefs start empty or as Seed wrote them, and the test drives it with the
// host's own commands.
public abstract class GameTest : IDisposable
{
	protected static readonly string Root = FindRoot();
	protected static readonly string ConfigUrl = "file://" + Path.Combine(Root, "stubs", "config-server", "init.json");
	readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".json");
	readonly Dictionary<string, object> seeded = new Dictionary<string, object>();
	AssemblyLoadContext context;
	MethodInfo run;

	class GameContext : AssemblyLoadContext
	{
		public GameContext() : base(true) { }

		protected override Assembly Load(AssemblyName name)
		{
			if (name.Name == "Stubs" || name.Name == "Game" || name.Name == "Host")
				return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
			return null;
		}
	}

	// The checkout the tests were built from.
	static string FindRoot()
	{
		foreach (AssemblyMetadataAttribute a in typeof(GameTest).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>())
			if (a.Key == "Root")
				return a.Value;
		return null;
	}

	// A value saved on the device before the game starts.
	protected void Seed(string key, object value)
	{
		seeded[key] = value;
	}

	protected void Boot(bool offline = true, string configUrl = null)
	{
		if (seeded.Count > 0)
			WriteSeeded();
		if (context != null)
			context.Unload();
		context = new GameContext();
		Assembly host = context.LoadFromAssemblyName(new AssemblyName("Host"));
		run = host.GetType("Commands").GetMethod("Run");
		host.GetType("HostGame").GetMethod("Boot").Invoke(null, new object[] { prefsFile, configUrl, offline });
	}

	void WriteSeeded()
	{
		Dictionary<string, Dictionary<string, object>> file = new Dictionary<string, Dictionary<string, object>>();
		if (File.Exists(prefsFile))
			file = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, object>>>(File.ReadAllText(prefsFile));
		foreach (string section in new string[] { "ints", "floats", "strings" })
			if (!file.ContainsKey(section))
				file[section] = new Dictionary<string, object>();
		foreach (KeyValuePair<string, object> kv in seeded)
			file[kv.Value is int ? "ints" : kv.Value is float ? "floats" : "strings"][kv.Key] = kv.Value;
		File.WriteAllText(prefsFile, JsonSerializer.Serialize(file));
		seeded.Clear();
	}

	// A returning player with that many coins, on the chapter screen (the location permission asked before).
	protected void ToChapterSelect(int coins)
	{
		Seed("YouAreOld", 1);
		Seed("LocationPermissionAsked", 1);
		Seed("coinbalance", coins);
		Boot();
		Run("click Intro.TapToContinue");
	}

	// Starts a level as a player does (a challenge from its unlocked chapter) and returns the screen
	// as it loaded; a challenge's mission page is then closed with GO. Play begins with the next touch.
	protected string StartLevel(string level, string configUrl = null)
	{
		bool challenge = level.StartsWith("Level_2_");
		if (challenge)
			Seed("IsChallengeUnlocked", 1);
		Boot(true, configUrl);
		Run("click Intro.TapToContinue", challenge ? "click ChapterSelect.OpenChallenge" : "click ChapterSelect.OpenCityDrive",
			"click LevelSelect.StartLevel " + level, "wait 3.5");
		string screen = Screen();
		if (challenge)
			Run("click GoButton");
		return screen;
	}

	// The car drives into the four boxes of a parking spot.
	protected void Park(string spot)
	{
		Run("enter " + spot + "_Check1", "enter " + spot + "_Check2", "enter " + spot + "_Check3", "enter " + spot + "_Check4", "wait 0.5");
	}

	// Driving into an object finds it only while it is active.
	protected bool Active(string name)
	{
		return !Run("hit " + name).Contains("no active object");
	}

	protected string Run(params string[] commands)
	{
		StringBuilder sb = new StringBuilder();
		foreach (string c in commands)
			sb.AppendLine((string)run.Invoke(null, new object[] { c }));
		return sb.ToString();
	}

	// The saved value as the host's `pref` command prints it; null when there is none.
	protected string Pref(string key)
	{
		string line = Run("pref " + key).TrimEnd();
		string value = line.Substring(line.IndexOf(" = ") + 3);
		return value == "(none)" ? null : value;
	}

	protected int Int(string key)
	{
		string value = Pref(key);
		return value == null ? 0 : int.Parse(value);
	}

	protected int Coins
	{
		get { return Int("coinbalance"); }
	}

	protected string Screen()
	{
		return Run("show");
	}

	protected bool Loaded(string scene)
	{
		string scenes = Screen().Split('\n')[0];
		return Array.IndexOf(scenes.Trim().Split(' '), scene) > 0;
	}

	protected object Static(string type, string member)
	{
		foreach (Assembly a in context.Assemblies) {
			Type t = a.GetType(type);
			if (t == null)
				continue;
			FieldInfo f = t.GetField(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
			if (f != null)
				return f.GetValue(null);
			return t.GetProperty(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}
		return null;
	}

	// A stand-in's test hook, set as only a test may set it.
	protected void SetStatic(string type, string member, object value)
	{
		foreach (Assembly a in context.Assemblies)
			if (a.GetType(type) != null)
				a.GetType(type).GetField(member).SetValue(null, value);
	}

	protected bool Logged(string text)
	{
		foreach (object line in (IEnumerable)Static("UnityEngine.Engine", "Log"))
			if (((string)line).Contains(text))
				return true;
		return false;
	}

	public void Dispose()
	{
		if (context != null)
			context.Unload();
		File.Delete(prefsFile);
	}
}
