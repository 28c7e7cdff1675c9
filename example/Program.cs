// The start: plays the engine's part for a moment. It builds the menu scene and the gym scene that
// the menu's Academia button opens, taps that button, and prints the screen before and after.
// The log (scene loads, Debug.Log) is printed by the host as it happens.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Host.Reset();
		Host.Scenes["Menu"] = () => MainCamera();
		Host.Scenes["Academia"] = () =>
		{
			MainCamera();
			GameObject player = new GameObject("Player") { tag = "Player" };
			player.AddComponent<Animator>();
			player.AddComponent<AcademiaController>();
		};
		PlayerPrefs.SetInt("score", 120);
		PlayerPrefs.SetFloat("academiaProgresso", 0.5f);

		Application.LoadLevel("Menu");
		Host.Run(0.1f);
		Print("Menu");
		Host.Tap(212, 707);
		Host.Run(1.2f);
		Print(Application.loadedLevelName);
		Console.WriteLine("Loaded scene: " + Application.loadedLevelName);
	}

	static void MainCamera()
	{
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		UserGUI gui = camera.AddComponent<UserGUI>();
		string[] buttons = { "CT", "Academia", "Torcida", "Jogos", "Vestiario", "Loja2" };
		for (int i = 0; i < buttons.Length; i++)
			gui.texturaBotoes[i] = new Texture2D { name = buttons[i] };
		gui.bolaOuro = new Texture2D { name = "bolaOuro" };
		gui.emptyTex = new Texture2D { name = "emptyTex" };
		gui.fullTex = new Texture2D { name = "fullTex" };
	}

	static void Print(string scene)
	{
		Console.WriteLine("== Screen of " + scene + ":");
		foreach (string line in Host.Drawn)
			Console.WriteLine(line);
	}
}
