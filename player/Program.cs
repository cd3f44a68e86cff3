// Does the Unity player's part: builds the levels as their scenes would and runs the frames on the console.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Registers a builder under each level name, and Application.LoadLevel runs it after clearing
	/// the scene. Each games entry reads "Name=command", so "Pong=pong.sh" gives the name Pong and
	/// the command pong.sh. The split runs when the menu is built, so an entry without '=' throws
	/// there and not here.
	/// </summary>
	public static void Levels(string[] games) {
		Player.levels["splash"] = () => {
			GameObject splash = new GameObject();
			splash.AddComponent<GUITexture>();
			splash.AddComponent<splashLogic>().levelName = "menu";
		};
		Player.levels["menu"] = () => {
			menuLogic menu = new GameObject().AddComponent<menuLogic>();
			menu.startPlane = new GameObject();
			menu.startPlane.AddComponent<Renderer>();
			menu.menuHolder = new GameObject();
			menu.guiGameName = new GameObject().AddComponent<GUIText>();
			menu.guiCredit = new GameObject().AddComponent<GUIText>();
			menu.guiBlack = new GameObject().AddComponent<GUITexture>();
			menu.guiTitle = new GameObject();
			menu.gameNames = games.Select(game => game.Split('=')[0]).ToArray();
			menu.commands = games.Select(game => game.Split('=')[1]).ToArray();
			menu.imageSet = games.Select(game => new Texture()).ToArray();
		};
	}

	public static void Main(string[] args) {
		Levels(args);
		Application.LoadLevel("splash");
		Stopwatch clock = Stopwatch.StartNew();
		while (Player.running) {
			while (Console.KeyAvailable) Player.keys.Add((KeyCode)Console.ReadKey(true).Key);
			// The seconds since the last step become the frame's deltaTime, so motion follows real
			// time even if a frame runs long.
			Player.Step((float)clock.Elapsed.TotalSeconds);
			clock.Restart();
			// The pause caps the loop near 50 frames a second.
			Thread.Sleep(20);
		}
	}
}
