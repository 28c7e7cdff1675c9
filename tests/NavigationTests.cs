/*
 * Checks scene navigation: buttons that load by name, by build index, or a fixed scene, random
 * infirmary loads, the AutoFade overlay timing and colour, and the store URL that CallOpenUrl
 * opens.
 */
using UnityEngine;
using Xunit;

public class NavigationTests : HostTest
{
	[Fact]
	public void ButtonsLoadTheirScenes()
	{
		Host.BuildOrder.AddRange(new[] { "Menu", "CT", "Jogos" });
		LoadLevel byName = Add<LoadLevel>();
		byName.levelName = "CT";
		Send(byName, "OnClick");
		Host.Run(0.3f);
		Assert.Equal("CT", Application.loadedLevelName);

		LoadLevel byId = Add<LoadLevel>();
		// An empty levelName makes the button load by levelID, here build index 2.
		byId.levelName = string.Empty;
		byId.levelID = 2;
		Send(byId, "OnClick");
		Host.Run(0.3f);
		Assert.Equal("Jogos", Application.loadedLevelName);
		Assert.Equal(2, Application.loadedLevel);

		BotaoSair sair = Add<BotaoSair>();
		Send(sair, "OnClick");
		Host.Run(0.3f);
		Assert.Equal("Menu", Application.loadedLevelName);

		// Pressing scales the button to 1.2, and releasing brings it back to 1. The level loads by
		// the next frame.
		BotaoVoltarMenu voltar = Add<BotaoVoltarMenu>();
		voltar.level = "Jogos";
		Send(voltar, "OnMouseDown");
		Assert.Equal(1.2f, voltar.transform.localScale.x, 4);
		Send(voltar, "OnMouseUp");
		Assert.Equal(1f, voltar.transform.localScale.x, 4);
		Host.Frame();
		Assert.Equal("Jogos", Application.loadedLevelName);

		EnfermariaRandom random = Add<EnfermariaRandom>();
		Send(random, "OnMouseUp");
		Host.Run(0.6f);
		// The random pick is one of Enfermaria0 to Enfermaria17.
		Assert.Matches("^Enfermaria([0-9]|1[0-7])$", Application.loadedLevelName);

		Add<EnfermariaRandomAuto>();
		Host.Run(0.04f);
		Assert.Equal("Enfermaria0", Application.loadedLevelName);
	}

	[Fact]
	public void AutoFadeCoversTheLoadWithItsColour()
	{
		// 0.5 seconds out and 0.5 seconds in: at 0.24 seconds the white overlay is at 0.48
		// opacity.
		AutoFade.LoadLevel("CT", 0.5f, 0.5f, Color.white);
		Host.Run(0.24f);
		Assert.Contains("DrawTexture (0, 0, 1024, 768) RGBA(1.000, 1.000, 1.000, 0.480) white", Host.Drawn);
		Host.Run(0.2f);
		// The scene is not loaded at 0.44 seconds, but is by 0.6, with the overlay still near 0.8.
		// It is gone 0.5 seconds later.
		Assert.Equal(string.Empty, Application.loadedLevelName);
		Host.Run(0.16f);
		Assert.Equal("CT", Application.loadedLevelName);
		Assert.Contains(Host.Drawn, l => l.StartsWith("DrawTexture (0, 0, 1024, 768) RGBA(1.000, 1.000, 1.000, 0.8"));
		Host.Run(0.5f);
		Assert.Empty(Host.Drawn);
	}

	[Fact]
	public void CallOpenUrlOpensTheStorePage()
	{
		CallOpenUrl url = Add<CallOpenUrl>();
		url.androidBundleID = "com.example.game";
		Send(url, "OnClick");
		Assert.Contains("OpenURL market://details?id=com.example.game", Host.Log);
	}
}
