// The start: plays Unity's part. It loads the scenes, is the input device (typed commands, one a line)
// and prints the screen after each command.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Spine.Unity;

public static class Program
{
	public const string Commands = "commands: left|right|up|down [frames], jump|fire1|fire2|menu, a+b (down+jump), wait N, quit";

	//Set when the game calls Application.Quit
	public static bool quit;

	//Each command word: the axis it holds at a value, or the button it presses (value 0)
	static readonly Dictionary<string, (string input, float value)> keys = new Dictionary<string, (string, float)>
	{
		["left"] = ("MovementHorizontal", -1f), ["right"] = ("MovementHorizontal", 1f),
		["up"] = ("MovementVertical", 1f), ["down"] = ("MovementVertical", -1f),
		["jump"] = ("Jump", 0f), ["fire1"] = ("Fire1", 0f), ["fire2"] = ("Fire2", 0f), ["menu"] = ("Menu", 0f),
	};

	static Program()
	{
		Application.quitting += () => quit = true;
	}

	public static void Main()
	{
		Start();
		Console.WriteLine(Commands);
		Console.WriteLine(Screen());
		string line;
		while (!quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Console.WriteLine(Command(line));
		}
	}

	//---Start---
	//---Registers the scenes and loads the menu
	public static void Start()
	{
		Engine.Reset();
		quit = false;
		Scenes.Register();
		SceneManager.LoadScene("Menu");
		Engine.Frame();
		Engine.Frame();
	}

	//---Command---
	//---Holds the axes and presses the buttons for the frames asked, then one frame with nothing held
	public static string Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		if (words.Length == 0 || words.Length > 2 || (words.Length == 2 && !int.TryParse(words[1], out frames)))
		{
			return Commands;
		}
		string[] held = words[0] == "wait" ? new string[0] : words[0].Split('+');
		foreach (string key in held)
		{
			if (!keys.ContainsKey(key)) return Commands;
		}
		for (int frame = 0; frame < frames; frame++)
		{
			foreach (string key in held)
			{
				if (keys[key].value != 0f) Input.SetAxis(keys[key].input, keys[key].value);
				else if (frame == 0) Input.PressButton(keys[key].input);
			}
			Engine.Frame();
		}
		foreach (string key in held)
		{
			if (keys[key].value != 0f) Input.SetAxis(keys[key].input, 0f);
		}
		Engine.Frame();
		return Screen();
	}

	//---Screen---
	//---The scene, each active text and image, and each body with its animation
	public static string Screen()
	{
		StringBuilder screen = new StringBuilder("[" + SceneManager.GetActiveScene().name + "]\n");
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
		{
			if (text.enabled) screen.AppendLine("  " + text.name + ": \"" + text.text + "\" " + text.color);
		}
		foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>())
		{
			screen.AppendLine("  " + image.name + ": " + (!image.enabled ? "hidden" : image.sprite ? image.sprite.name : "no sprite"));
		}
		foreach (Rigidbody2D body in UnityEngine.Object.FindObjectsOfType<Rigidbody2D>())
		{
			SkeletonAnimation anim = body.GetComponent<SkeletonAnimation>();
			MeshRenderer rend = body.GetComponent<MeshRenderer>();
			screen.AppendLine("  " + body.name + ": position " + (Vector2)body.transform.position + " velocity " + body.velocity
				+ (anim ? " " + anim.AnimationName : "") + (rend && !rend.enabled ? " hidden" : ""));
		}
		return screen.ToString().TrimEnd();
	}
}
