using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test starts the example afresh, in a temporary folder holding a copy of the high score XML
public abstract class Play
{
	protected Play()
	{
		string folder = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(folder, "Assets/Resources"));
		File.Copy(Path.Combine(AppContext.BaseDirectory, "HiScores.xml"), Path.Combine(folder, "Assets/Resources/HiScores.xml"));
		Environment.CurrentDirectory = folder;
		PlayerPrefs.DeleteAll();
		Program.Start();
	}

	protected static string Do(params string[] commands)
	{
		string screen = "";
		foreach (string command in commands) screen = Program.Command(command);
		return screen;
	}

	//Runs frames with the axes held, without letting go
	protected static void Hold(string axis, float value, int frames = 2)
	{
		Input.SetAxis(axis, value);
		for (int i = 0; i < frames; i++) Engine.Frame();
	}

	protected static T Find<T>(string name) where T : Component
	{
		return Array.Find(UnityEngine.Object.FindObjectsOfType<T>(), c => c.name == name);
	}
}
