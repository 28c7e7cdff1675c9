/*
 * Checks the draw button. One click pauses particles, animators and audio, sets the crowd audio
 * paused flag, sends the scene rigidbodies off sideways and swaps the camera's UserGUI for
 * OnScreenDrawing. After that, each press, move and release of the pointer leaves one line.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DesenharTests : HostTest
{
	[Fact]
	public void DrawButtonPausesTheSceneAndStrokesFollowThePointer()
	{
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		// The camera sits at z -10, so screen points taken at depth 10 land on the z 0 plane, as
		// the last assert expects.
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<UserGUI>();
		BotaoDesenhar botao = Add<BotaoDesenhar>("desenhar");
		botao.MainCamera = camera;
		botao.pauseParticleGO = new[] { Add<ParticleEmitter>("estrelas").gameObject };
		botao.pauseAnimator = new[] { Add<Animator>("torcida") };
		botao.pauseAudio = new[] { Add<AudioSource>("som") };
		botao.pauseAudio[0].Play();
		botao.sceneOutLeft = new[] { Add<Rigidbody2D>("left") };
		botao.sceneOutRight = new[] { Add<Rigidbody2D>("right") };
		botao.sceneInLeft = botao.sceneInRight = new Rigidbody2D[0];
		// The null entry checks that the click copes with an empty slot in the list.
		botao.disabledCollider = new[] { Add<Collider2D>("placar"), null };
		botao.velocidadeBotao = 100;
		Host.Frame();

		Send(botao, "OnMouseDown");
		Assert.True(ComemoracaoTorcidaAudio.paused);
		Assert.False(botao.pauseParticleGO[0].particleEmitter.enabled);
		Assert.Equal(0f, botao.pauseAnimator[0].speed);
		Assert.False(botao.pauseAudio[0].isPlaying);
		Assert.Equal(2f, botao.sceneOutLeft[0].velocity.x, 4);
		Assert.Equal(-2f, botao.sceneOutRight[0].velocity.x, 4);
		Assert.False(botao.disabledCollider[0].enabled);
		Assert.Null(camera.GetComponent<UserGUI>());
		Assert.NotNull(camera.GetComponent<OnScreenDrawing>());
		GameObject left = botao.sceneOutLeft[0].gameObject;
		// After 1.02 s the outgoing left object has been destroyed.
		Host.Run(1.02f);
		Assert.False(left);

		// Each stroke presses at the first point, moves to the second and releases, one frame
		// apart, and gives one LineRenderer holding exactly those two world points.
		float[][] strokes = { new float[] { 100, 100, 200, 150 }, new float[] { 300, 300, 400, 320 } };
		foreach (float[] s in strokes)
		{
			Host.Mouse(s[0], s[1], true);
			Host.Frame();
			Host.Mouse(s[2], s[3], true);
			Host.Frame();
			Host.Mouse(s[2], s[3], false);
			Host.Frame();
		}
		LineRenderer[] lines = camera.GetComponentsInChildren<LineRenderer>();
		Camera cam = camera.GetComponent<Camera>();
		Assert.Equal(2, lines.Length);
		for (int i = 0; i < 2; i++)
			Assert.Equal(new[] { cam.ScreenToWorldPoint(new Vector3(strokes[i][0], strokes[i][1], 10)), cam.ScreenToWorldPoint(new Vector3(strokes[i][2], strokes[i][3], 10)) },
				lines[i].positions);
		Assert.Equal(0f, lines[0].positions[0].z, 4);
	}
}
