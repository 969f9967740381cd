using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives a build through the Player's scenes and commands, as a user at the terminal does.
static class Game
{
	public static void Start (string args)
	{
		Player.Start (args.Split (' ', StringSplitOptions.RemoveEmptyEntries));
	}

	// Runs the commands and returns what they printed.
	public static string Run (params string[] commands)
	{
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		foreach (string command in commands)
			Player.Run (command);
		return output.ToString ();
	}

	public static bool[] Shown (params string[] names)
	{
		return names.Select (name => Player.Find (name).activeSelf).ToArray ();
	}

	public static T Script<T> (string name) where T : Component
	{
		return Player.Find (name).GetComponent<T> ();
	}

	public static int Count (string output, string text)
	{
		return output.Split (text).Length - 1;
	}
}
