using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from clean PlayerPrefs, an empty scene and time running, with the console
/// captured.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	static GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt"));
	}

	protected GameTest()
	{
		Console.SetOut(output);
		Application.LoadLevel("Test");
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected string Output { get { return output.ToString(); } }

	protected int Count(string text)
	{
		return Output.Split(text).Length - 1;
	}

	/// <summary>An inactive object with the given number of active children, named name0, name1...</summary>
	protected static GameObject Make(string name, int children = 0)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		for (int i = 0; i < children; i++)
			new GameObject(name + i).transform.parent = go.transform;
		return go;
	}

	protected static GameObject Child(GameObject parent, int index)
	{
		return parent.transform.GetChild(index).gameObject;
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.RunFrame();
	}

	/// <summary>Runs frames for the given seconds of game time.</summary>
	protected static void Seconds(float seconds)
	{
		Frames((int)Math.Ceiling(seconds / Engine.FrameStep) + 1);
	}

	protected static GameObject MainCamera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		return camera;
	}
}
