/*
 * Checks smaller behaviours one at a time: progress bars draining by the time since a saved stamp,
 * locker padlocks bought with Golden Balls through an OnGUI prompt, camera panning by mouse drag,
 * and tap feedback on sprites, animators and a parent scale. Each test builds only the objects it
 * needs, then advances Host frames or time.
 */
using System;
using UnityEngine;
using Xunit;

public class MiscTests : HostTest
{
	[Fact]
	public void ProgressDrainsByTheTimeSinceTheLastStamp()
	{
		// The last drain stamp is saved as DateTime.ToBinary text, 1500 seconds in the past.
		PlayerPrefs.SetString("ultimaLimpeza", DateTime.Now.AddSeconds(-1500).ToBinary().ToString());
		foreach (string bar in new[] { "embaixadasProgresso", "academiaProgresso", "torcidaProgresso", "jogosProgresso" })
			PlayerPrefs.SetFloat(bar, 0.5f);
		PlayerPrefs.SetFloat("jogosProgresso", 0.2f);
		// Adding UserGUI drains at once. Embaixadas loses 0.1, academia and torcida lose 0.0375
		// each, jogos falls from 0.2 to 0, and the stamp is reset to now.
		Add<UserGUI>();
		Assert.Equal(0.4, PlayerPrefs.GetFloat("embaixadasProgresso"), 0.001);
		Assert.Equal(0.4625, PlayerPrefs.GetFloat("academiaProgresso"), 0.001);
		Assert.Equal(0.4625, PlayerPrefs.GetFloat("torcidaProgresso"), 0.001);
		Assert.Equal(0f, PlayerPrefs.GetFloat("jogosProgresso"));
		Assert.True((DateTime.Now - DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("ultimaLimpeza")))).TotalSeconds < 5);

		// With a stamp in the future, 10.1 seconds of play drain nothing.
		PlayerPrefs.SetString("ultimaLimpeza", DateTime.Now.AddSeconds(3000).ToBinary().ToString());
		Host.Run(10.1f);
		Assert.Equal(0.4, PlayerPrefs.GetFloat("embaixadasProgresso"), 0.001);
	}

	[Fact]
	public void LockerLockAsksAndUnlocksWithEnoughGoldenBalls()
	{
		PlayerPrefs.SetInt("score", 30);
		// cadeado2 is saved, so that lock is destroyed on the first frame.
		PlayerPrefs.SetInt("cadeado2", 1);
		VestiarioComprar[] locks = new VestiarioComprar[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject go = new GameObject("cadeado" + (i + 1));
			go.SetActive(false);
			locks[i] = go.AddComponent<VestiarioComprar>();
			locks[i].productName = go.name;
			locks[i].price = 50;
			locks[i].lockScreen = Add<Collider2D>("lockScreen");
			go.SetActive(true);
		}
		Host.Frame();
		Assert.False(locks[1]);

		// Pressing a lock scales it to 1.1, and the next frame draws the prompt with price and
		// balance. The lockScreen stays on while the prompt is up.
		Send(locks[0], "OnMouseDown");
		Assert.Equal(1.1f, locks[0].transform.localScale.x, 4);
		Host.Frame();
		Assert.Contains(Host.Drawn, l => l.EndsWith("\"Do you want to unlock this item for 50 Golden Balls? You have 30.\""));
		Assert.True(locks[0].lockScreen.enabled);
		// Cancel at (600, 410) closes the prompt and turns lockScreen off.
		Host.Tap(600, 410);
		Host.Frame();
		Assert.False(locks[0].lockScreen.enabled);

		PlayerPrefs.SetInt("score", 80);
		// With 80 balls, Yes spends 50, saves cadeado1 and destroys the lock.
		Answer(locks[0], true);
		Assert.Equal(30, PlayerPrefs.GetInt("score"));
		Assert.Equal(1, PlayerPrefs.GetInt("cadeado1"));
		Assert.False(locks[0]);

		// With 30 balls, Yes loads Loja instead and cadeado3 stays unsaved.
		Answer(locks[2], true);
		Host.Frame();
		Assert.Equal("Loja", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("cadeado3"));
	}

	[Fact]
	public void DragPansTheCameraWithinItsLimits()
	{
		Touches touches = Add<Camera>("camera").gameObject.AddComponent<Touches>();
		touches.limiteMenorX = touches.limiteMenorY = -2;
		touches.limiteMaiorX = touches.limiteMaiorY = 2;
		Transform cam = touches.transform;
		// Each drag step moves the camera opposite to the mouse by pixels over 76.8. The 300
		// pixels left and 76.8 pixels down leave it at (300/76.8, 1).
		foreach (float[] drag in new[] { new float[] { 500, 400 }, new float[] { 400, 400 }, new float[] { 200, 323.2f } })
		{
			Host.Mouse(drag[0], drag[1], true);
			Host.Frame();
		}
		Assert.Equal(new Vector3(300 / 76.8f, 76.8f / 76.8f, 0), cam.position);
		// Dragging further left, or a long way down, leaves x where it was.
		Host.Mouse(100, 323.2f, true);
		Host.Frame();
		Assert.Equal(300 / 76.8f, cam.position.x, 4);
		Host.Mouse(400, 100, true);
		Host.Frame();
		Assert.Equal(300 / 76.8f, cam.position.x, 4);
		// Dragging 300 pixels right takes x back by 300/76.8 to 100/76.8.
		Host.Mouse(400, 323.2f, true);
		Host.Frame();
		Assert.Equal(100 / 76.8f, cam.position.x, 4);
	}

	[Fact]
	public void TapFeedback()
	{
		// Alpha sets the sprite to 0.7 opacity on its first frame.
		SpriteRenderer sprite = Add<SpriteRenderer>();
		sprite.gameObject.AddComponent<Alpha>();
		Host.Frame();
		Assert.Equal(new Color(1, 1, 1, 0.7f), sprite.color);

		CallAnimatorTrigger call = Add<CallAnimatorTrigger>();
		call.animator = call.gameObject.AddComponent<Animator>();
		call.triggerName = "Pular";
		// The trigger fires on every press.
		Send(call, "OnMouseDown");
		Send(call, "OnMouseDown");
		Assert.Equal(new[] { "Pular", "Pular" }, call.animator.triggers);

		GameObject monitor = new GameObject("monitor");
		BloquearObjetosObject bloquear = Add<BloquearObjetosObject>();
		bloquear.transform.parent = monitor.transform;
		// A press on the child scales its parent to 1.375 at 0.04 seconds, and back to 1 by 0.14
		// seconds.
		Send(bloquear, "OnMouseDown");
		Host.Run(0.04f);
		Assert.Equal(1.375f, monitor.transform.localScale.x, 4);
		Host.Run(0.1f);
		Assert.Equal(Vector3.one, monitor.transform.localScale);
	}
}
