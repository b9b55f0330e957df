using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh for each test, as player/ starts it: its scenes, a new PlayerPrefs file,
/// and the static values a new process would have.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Echo = false;
		Host.PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		foreach (Type t in new[] { typeof(GameParameter), typeof(ChartboostAdListener), typeof(TwitterSNSListener) })
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
			{
				f.SetValue(null, Fresh(f));
			}
		}
		Program.Register();
		Host.Start();
	}

	/// <summary>The value a static field has when the program starts.</summary>
	static object Fresh(FieldInfo f)
	{
		return f.Name switch
		{
			"ObstacleMoveSpeed" or "TempSpeed" => -3f,
			"DeltaSpeed" => -0.3f,
			"WaterSpeed" => -0.5f,
			"Difficulty" => 1,
			"MaximumCollision" => 3,
			"isPlayAudio" => true,
			_ => f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null,
		};
	}

	/// <summary>Runs player commands, one a line.</summary>
	protected static void Run(string commands)
	{
		foreach (string line in commands.Split('\n'))
		{
			Program.Run(line).ToList();
		}
	}

	protected static string Screen { get { return string.Join("\n", Host.Drawn); } }

	/// <summary>Through the loading screen and the menu's Play to the game scene's flash screen.</summary>
	protected static void Play() { Run("frames 125\nclick 384 390\nframes 6"); }

	/// <summary>From the start to a run begun from the flash screen.</summary>
	protected static void BeginRun() { Play(); Run("click 384 500\nframes 10"); }
}
