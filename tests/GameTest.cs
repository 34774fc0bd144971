using System;
using System.IO;
using UnityEngine;

// The engine stand-in is one world: tests take turns.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a freshly loaded game scene, with sound on, and reads what the game prints.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		PlayerPrefs.SetInt("AudioMute", 1);
		Console.SetOut(output);
		Example.Load("game");
	}

	/// <summary>
	/// Runs the example's commands, as a player types them, and returns what they printed.
	/// </summary>
	protected string Run(params string[] commands)
	{
		return Run(() => Array.ForEach(commands, Example.Command));
	}

	protected string Run(Action action)
	{
		output.GetStringBuilder().Clear();
		action();
		return output.ToString();
	}

	protected static GameUIController UI
	{
		get { return GameUIController.Instance; }
	}

	protected static string Sprite(GameObject go)
	{
		return go.GetComponent<UI2DSprite>().sprite2D.name;
	}
}
