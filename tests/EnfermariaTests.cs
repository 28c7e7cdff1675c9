/*
 * Tests the infirmary wounds. Tool contact counts a wound down and fades it, and a healed wound
 * spawns a reward ball copied from a prefab and updates the progress bar and feedback panel. The
 * instruction sprites follow which wounds remain and which tool is dragged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnfermariaTests : HostTest
{
	static GameObject Ball()
	{
		// The ball goes through Host.Asset as the prefab to copy; the spawned copy is then found
		// by its Finish tag.
		GameObject ball = Host.Asset(new GameObject("ball") { tag = "Finish" });
		ball.AddComponent<Rigidbody2D>();
		return ball;
	}

	[Fact]
	public void HealingEveryWoundRewardsAndEndsTheRound()
	{
		// The bar value is static, so it is reset before the wound counts.
		Progress.barDisplay = 0;
		PlayerPrefs.SetFloat("jogosProgresso", 0.95f);
		Add<Progress>().fullTex = new Texture2D { name = "full" };
		Collider2D tool = Add<Collider2D>("tool"), wrong = Add<Collider2D>("wrong");
		GameObject corte = new GameObject("corte");
		corte.transform.position = new Vector3(0.8f, 1, 0);
		corte.AddComponent<SpriteRenderer>();
		EnfermariaMachucados wound = corte.AddComponent<EnfermariaMachucados>();
		// Traced below: a collider other than permitido is ignored, two tool contacts fade alpha
		// from 1 to the 0.5 minAlpha, and three more destroy the wound.
		wound.cont = 4;
		wound.minAlpha = 0.5f;
		wound.permitido = tool;
		wound.boladeouro = Ball();
		wound.audioSuccess = corte.AddComponent<AudioSource>();

		// The room is made feedback's grandparent; the room's Animator is the one later asserted
		// to receive passou.
		GameObject room = new GameObject("room"), panel = new GameObject("panel"), feedbackGo = new GameObject("feedback");
		panel.transform.parent = room.transform;
		feedbackGo.transform.parent = panel.transform;
		Animator roomAnimator = room.AddComponent<Animator>();
		feedbackGo.AddComponent<Animator>();
		EnfermariaFeedback feedback = feedbackGo.AddComponent<EnfermariaFeedback>();
		feedback.cortes[0] = corte;
		feedback.stars = new ParticleEmitter[0];
		feedback.audioSuccess2 = feedbackGo.AddComponent<AudioSource>();
		Host.Frame();

		Send(wound, "OnTriggerStay2D", wrong);
		Assert.Equal(1f, corte.renderer.material.color.a);
		Send(wound, "OnTriggerStay2D", tool);
		Send(wound, "OnTriggerStay2D", tool);
		Assert.Equal(0.5f, corte.renderer.material.color.a);
		for (int i = 0; i < 3; i++)
			Send(wound, "OnTriggerStay2D", tool);
		Assert.False(corte);
		GameObject reward = GameObject.FindGameObjectWithTag("Finish");
		// The reward appears at the wound's x and y, pushed to z -49.5, with velocity (-2.4, 3.2),
		// four units a second.
		Assert.Equal(new Vector3(0.8f, 1, -49.5f), reward.transform.position);
		Assert.Equal(new Vector3(-2.4f, 3.2f, 0), (Vector3)reward.rigidbody2D.velocity);
		Assert.NotNull(reward.GetComponent<DestroyObject>());
		Assert.True(wound.audioSuccess.isPlaying);

		// One frame later the bar reads 1/6 and is drawn as a 33.33-wide box with the full
		// texture, and jogosProgresso has gone from 0.95 to 1.
		Host.Frame();
		Assert.Equal(1f / 6, Progress.barDisplay, 5);
		Assert.Equal(1f, PlayerPrefs.GetFloat("jogosProgresso"));
		Assert.Contains("Box (20, 40, 33.33, 20) RGBA(1.000, 1.000, 1.000, 1.000) full", Host.Drawn);
		Assert.Contains("FeedbackShow", feedbackGo.GetComponent<Animator>().triggers);
		Host.Run(3f);
		Assert.Equal(new[] { "passou" }, roomAnimator.triggers);
	}

	[Fact]
	public void SecondPhaseWoundOpensTheBandageAndScoreBandageSendsBall()
	{
		Collider2D tool = Add<Collider2D>("tool");
		EnfermariaMachucados wound = Add<SpriteRenderer>("inchaco").gameObject.AddComponent<EnfermariaMachucados>();
		// With fase2 and cont 1, three contacts move the palette to (-0.12, 0.6, -15.25), show and
		// enable the bandage, and hide the wound sprite while keeping the object alive.
		wound.fase2 = true;
		wound.cont = 1;
		wound.permitido = tool;
		wound.paleta = new GameObject("paleta");
		wound.curativo = new GameObject("curativo");
		wound.curativo.AddComponent<SpriteRenderer>().enabled = false;
		wound.curativo.AddComponent<Collider2D>().enabled = false;
		Host.Frame();
		for (int i = 0; i < 3; i++)
			Send(wound, "OnTriggerStay2D", tool);
		Assert.Equal(new Vector3(-0.12f, 0.6f, -15.25f), wound.paleta.transform.position);
		Assert.True(wound.curativo.renderer.enabled && wound.curativo.collider2D.enabled);
		Assert.False(wound.renderer.enabled);
		Assert.True(wound);

		// Clicking the bandage spawns the reward ball with the same launch velocity.
		EnfermariaCurativosScore score = Add<EnfermariaCurativosScore>("bandage");
		score.transform.position = new Vector3(0.8f, 1, 0);
		score.boladeouro = Ball();
		score.audioSuccess = score.gameObject.AddComponent<AudioSource>();
		Send(score, "OnMouseDown");
		GameObject reward = GameObject.FindGameObjectWithTag("Finish");
		Assert.Equal(new Vector3(-2.4f, 3.2f, 0), (Vector3)reward.rigidbody2D.velocity);
		Assert.NotNull(reward.GetComponent<DestroyObject>());
	}

	[Fact]
	public void InstructionsFollowTheWoundsAndTheDraggedTool()
	{
		GameObject go = new GameObject("instrucoes");
		// The object is kept inactive until the arrays are filled, so the component's startup sees
		// them.
		go.SetActive(false);
		EnfermariaInstrucoes instrucoes = go.AddComponent<EnfermariaInstrucoes>();
		instrucoes.objeto = Enumerable.Range(0, 6).Select(i => new GameObject("ferida" + i)).ToArray();
		instrucoes.instrucao = Enumerable.Range(0, 7).Select(i => Add<SpriteRenderer>("instrucao" + i).gameObject).ToArray();
		instrucoes.dragInstrumentos = Enumerable.Range(0, 4).Select(i => Add<DragRotate>("tool" + i)).ToArray();
		instrucoes.bloqueio = Add<Collider2D>("bloqueio");
		go.SetActive(true);
		Host.Frame();
		// Only the shown instruction sits at z 0; the others are parked at z -100.
		float[] Z() { return instrucoes.instrucao.Take(3).Select(i => i.transform.position.z).ToArray(); }
		Assert.Equal(new float[] { 0, -100, -100 }, Z());

		// With the first two wounds gone the second instruction is shown. Once all six are gone
		// none is shown and bloqueio is disabled.
		Object.Destroy(instrucoes.objeto[0]);
		Object.Destroy(instrucoes.objeto[1]);
		Host.Frame();
		Assert.Equal(new float[] { -100, 0, -100 }, Z());
		for (int i = 2; i < 6; i++)
			Object.Destroy(instrucoes.objeto[i]);
		Host.Frame();
		Assert.Equal(new float[] { -100, -100, -100 }, Z());
		Assert.False(instrucoes.bloqueio.enabled);

		// Dragging tool index 2 shows only instrucao[5], the third of the tool instructions.
		Send(instrucoes.dragInstrumentos[2], "OnMouseDrag");
		Host.Frame();
		Assert.Equal(new[] { false, false, true, false }, instrucoes.instrucao.Skip(3).Select(i => i.renderer.enabled));
	}
}
