/*
 * Tests the main menu, UserGUI, drawn on the main camera. It checks the score label, the six scene
 * buttons, the progress bars, side buttons placed in world space, and the fade each button starts.
 * Menu() builds that camera and names each button texture after its scene, so each drawn button
 * line ends with its scene name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	static readonly string[] Scenes = { "CT", "Academia", "Torcida", "Jogos", "Vestiario", "Loja2" };

	static UserGUI Menu()
	{
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		UserGUI gui = camera.AddComponent<UserGUI>();
		for (int i = 0; i < 6; i++)
			gui.texturaBotoes[i] = new Texture2D { name = Scenes[i] };
		gui.fullTex = new Texture2D { name = "full" };
		return gui;
	}

	[Fact]
	public void ShowsScoreButtonsAndBarsAndPlacesSideButtons()
	{
		PlayerPrefs.SetInt("score", 120);
		PlayerPrefs.SetFloat("academiaProgresso", 0.5f);
		PlayerPrefs.SetFloat("jogosProgresso", 1f);
		UserGUI gui = Menu();
		gui.botoesEsquerda = Enumerable.Range(0, 4).Select(i => new GameObject("left" + i)).ToArray();
		gui.botaoDireitaTopo = new GameObject("right top");
		Host.Frame();

		Assert.Contains("Label (78, -60, 400, 160) RGBA(1.000, 1.000, 1.000, 1.000) 20px \"120\"", Host.Drawn);
		// Buttons are drawn in texture order.
		Assert.Equal(Scenes, Host.Drawn.Where(l => l.StartsWith("Button")).Select(l => l.Split(' ').Last()));
		// Bars: academia half of 146 wide, jogos full (clipped to the 143 box), the others empty.
		Assert.Equal(new[] { "Box (202, 738.67, 73, 93.33)", "Box (517, 738.67, 143, 93.33)" },
			Host.Drawn.Where(l => l.EndsWith(" full")).Select(l => l.Substring(0, l.IndexOf(')') + 1)));

		Camera camera = gui.GetComponent<Camera>();
		// The left buttons sit at screen heights 137 pixels apart, and the top right button sits
		// at (950, 740).
		Assert.Equal(new[] { 187f, 324f, 461f, 598f }, gui.botoesEsquerda.Select(b => camera.WorldToScreenPoint(b.transform.position).y));
		Assert.Equal(new Vector3(950, 740, 10), camera.WorldToScreenPoint(gui.botaoDireitaTopo.transform.position));

		// PlacarPonto(75) doubles the score label from 20px to 40px on the next frame.
		UserGUI.PlacarPonto(75);
		Host.Frame();
		Assert.Contains("Label (78, -60, 400, 160) RGBA(1.000, 1.000, 1.000, 1.000) 40px \"120\"", Host.Drawn);
	}

	[Fact]
	public void EachButtonFadesToItsScene()
	{
		foreach (string scene in Scenes)
			Host.Scenes[scene] = () => Menu();
		Menu();
		Host.Frame();
		for (int i = 0; i < 6; i++)
		{
			string button = Host.Drawn.First(l => l.StartsWith("Button") && l.EndsWith(" " + Scenes[i]));
			float x = float.Parse(button.Split('(', ',')[1]);
			// A tap 10 pixels inside the button at height 707 loads its scene within 0.6 seconds.
			// The second wait runs out the fade before the next tap.
			Host.Tap(x + 10, 707);
			Host.Run(0.6f);
			Assert.Equal(Scenes[i], Application.loadedLevelName);
			Host.Run(0.6f);
		}
	}
}
