using System;
using System.Collections.Generic;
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
public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	protected GameTest()
	{
		Host.Echo = false;
		Host.PrefsFile = prefs;
		Restart();
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}

	/// <summary>
	/// The next start of the game, as a new process makes it: the statics of the game's scripts and
	/// plugins (singletons, instance counts, flags, events) as they start, the stored values kept.
	/// </summary>
	protected static void Restart()
	{
		foreach (Type t in typeof(GameParameter).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.IsInitOnly))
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

	/// <summary>The live object of that name, or null.</summary>
	protected static GameObject Live(string name)
	{
		return Host.Objects.FirstOrDefault(g => g.name == name);
	}

	/// <summary>The obstacles on the water.</summary>
	protected static List<GameObject> Obstacles()
	{
		return Host.Objects.Where(g => g.GetComponent<MoveObstacle>() != null).ToList();
	}

	/// <summary>Runs frames until the condition holds, at most the given number; fails if it never does.</summary>
	protected static void RunUntil(Func<bool> condition, int most, string what)
	{
		for (int i = 0; !condition(); i++)
		{
			Assert.True(i < most, what + " did not happen within " + most + " frames");
			Host.Frame();
		}
	}

	/// <summary>The coins taken in this run.</summary>
	protected static int Coins()
	{
		return GameParameter.noOfBronze + GameParameter.noOfSilver + GameParameter.noOfGold + GameParameter.noOfRubies + GameParameter.noOfDiamond;
	}

	/// <summary>A private field of the game's CreateObstacle, where nothing public shows it.</summary>
	protected static FieldInfo Field(string name)
	{
		return typeof(CreateObstacle).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
	}
}
