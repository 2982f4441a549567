using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game and reads commands, one a line: click NAME, tap X Y, wait SECONDS, show, pause,
/// resume, quit. Arguments: the save folder (default save/) and an optional random seed.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		string folder = args.Length > 0 ? args [0] : "save";
		if (args.Length > 1)
			UnityEngine.Random.InitState (int.Parse (args [1], CultureInfo.InvariantCulture));
		GameScene scene = GameScene.Start (System.IO.Path.GetFullPath (folder));
		scene.Wait (3f);
		Console.Write (scene.Show ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Trim ().Split (new[] { ' ' }, 2);
			string argument = words.Length > 1 ? words [1].Trim () : string.Empty;
			Console.WriteLine ("> " + line.Trim ());
			switch (words [0]) {
			case "click":
				if (!scene.Click (argument))
					Console.WriteLine ("no active button named " + argument);
				break;
			case "tap":
				string[] xy = argument.Split (' ');
				scene.Tap (int.Parse (xy [0]), int.Parse (xy [1]));
				break;
			case "wait":
				scene.Wait (float.Parse (argument, CultureInfo.InvariantCulture));
				break;
			case "show":
				Console.Write (scene.Show ());
				break;
			case "pause":
				scene.Pause ();
				break;
			case "resume":
				scene.Resume ();
				break;
			case "quit":
				scene.Quit ();
				return;
			case "":
				break;
			default:
				Console.WriteLine ("commands: click NAME, tap X Y, wait SECONDS, show, pause, resume, quit");
				break;
			}
		}
		// Input ended: the player closes the app.
		scene.Quit ();
	}
}
