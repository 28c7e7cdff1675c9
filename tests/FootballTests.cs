/*
 * Covers the football modes: keepy-uppy counting with record and progress, a penalty run from
 * tapping the pitch to the goal and the next level, level buttons locked by saved records, and a
 * goal in a level below the record. Tests send collision and trigger messages straight to the
 * scripts. They read results from rigidbodies, animator trigger lists, PlayerPrefs and the text
 * Host.Drawn records each frame. Counts and goal state are read from statics on
 * EmbaixadasController, GolObject and CampoObject.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FootballTests : HostTest
{
	[Fact]
	public void KeepyUppyCountsTouchesAndKeepsTheRecord()
	{
		Animator player = Add<Animator>("Player");
		player.gameObject.tag = "Player";
		Collider2D ball = Add<Collider2D>("ball"), other = Add<Collider2D>("other");
		ball.gameObject.AddComponent<Rigidbody2D>();
		AddForceObject foot = Add<AddForceObject>("foot");
		// Only colliders in bolas count as touches, and the floor is given the same list.
		foot.bolas = new[] { ball };
		foot.nomeTrigger = "Embaixada";
		foot.forca = new Vector2(0, 500);
		foot.som = foot.gameObject.AddComponent<AudioSource>();
		FloorObject floor = Add<FloorObject>("floor");
		floor.bolas = foot.bolas;
		Add<EmbaixadasController>();
		PlayerPrefs.SetInt("recordeEmbaixada", 1);
		// With progress at 0.995 and one touch to come, the bar is expected to end at exactly 1.
		PlayerPrefs.SetFloat("embaixadasProgresso", 0.995f);
		Host.Frame();

		// A collision with a non-ball collider scores nothing.
		Send(foot, "OnCollisionEnter2D", new Collision2D(other.gameObject));
		Assert.Equal(0, EmbaixadasController.pontos);
		// Two ball touches score 2, lift the record from 1 to 2, send the ball up at 20, fire
		// Embaixada twice and start the sound.
		Send(foot, "OnCollisionEnter2D", new Collision2D(ball.gameObject));
		Send(foot, "OnCollisionEnter2D", new Collision2D(ball.gameObject));
		Assert.Equal(2, EmbaixadasController.pontos);
		Assert.Equal(2, PlayerPrefs.GetInt("recordeEmbaixada"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("embaixadasProgresso"));
		Assert.Equal(20f, ball.rigidbody2D.velocity.y, 3);
		Assert.Equal(new[] { "Embaixada", "Embaixada" }, player.triggers);
		Assert.True(foot.som.isPlaying);
		Host.Frame();
		// The next frame draws the count at 28px and the BEST caption at 15px.
		Assert.Contains(Host.Drawn, l => l.EndsWith("28px \"2\""));
		Assert.Contains(Host.Drawn, l => l.EndsWith("15px \"BEST\""));

		// The ball touching the floor resets the count, so the next touch scores 1 while the
		// record stays 2. The frame then draws a 2 at 20px.
		Send(floor, "OnCollisionEnter2D", new Collision2D(ball.gameObject));
		Send(foot, "OnCollisionEnter2D", new Collision2D(ball.gameObject));
		Assert.Equal(1, EmbaixadasController.pontos);
		Assert.Equal(2, PlayerPrefs.GetInt("recordeEmbaixada"));
		Host.Frame();
		Assert.Contains(Host.Drawn, l => l.EndsWith("20px \"2\""));

		BallController tap = ball.gameObject.AddComponent<BallController>();
		tap.forcaToque = new Vector2(100, 0);
		// Tapping the ball with forcaToque (100, 0) is expected to give an x velocity of 2.
		Send(tap, "OnMouseDown");
		Assert.Equal(2f, ball.rigidbody2D.velocity.x, 3);
	}

	[Fact]
	public void PlayerRunsTouchesAndKicksTheTappedBallIntoTheGoal()
	{
		// Fase2 is build index 1, which proximaFase 1 loads after the goal.
		Host.BuildOrder.AddRange(new[] { "Menu", "Fase2" });
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		BolaObject bola = Add<BolaObject>("bola");
		Rigidbody ballBody = bola.gameObject.AddComponent<Rigidbody>();
		Collider ballCollider = bola.gameObject.AddComponent<Collider>();
		CampoObject campo = Add<CampoObject>("campo");
		campo.bola = bola;
		campo.audioToqueBola = campo.gameObject.AddComponent<AudioSource>();
		JogadorObject jogador = Add<JogadorObject>("jogador");
		jogador.transform.position = new Vector3(-1, 0, 0);
		jogador.bola = bola;
		jogador.gameObject.AddComponent<AudioSource>();
		jogador.animadorJogador = jogador.gameObject.AddComponent<Animator>();
		jogador.velocidadeJogador = 5;
		jogador.paradinha = 0.1f;
		jogador.alvoToque = new Vector3(3, 0, 4);
		GoleiroObject goleiro = Add<GoleiroObject>("goleiro");
		goleiro.bola = ballCollider;
		goleiro.goleiro = goleiro.gameObject.AddComponent<Rigidbody>();
		goleiro.goleiroAnimator = goleiro.gameObject.AddComponent<Animator>();
		GoleiroEspalma espalma = Add<GoleiroEspalma>("maos");
		espalma.bola = bola;
		espalma.forca = new Vector3(0, 0, -100);
		GolObject gol = Add<GolObject>("gol");
		gol.bola = ballCollider;
		gol.feedback = gol.gameObject.AddComponent<Animator>();
		gol.stars = new[] { Add<ParticleRenderer>("star") };
		gol.audioSucesso = gol.audioTorcidaGol = gol.gameObject.AddComponent<AudioSource>();
		gol.faseAtual = 2;
		gol.proximaFase = 1;
		Add<LancamentoController>().faseAtual = 2;
		PlayerPrefs.SetInt("score", 5);
		PlayerPrefs.SetFloat("jogosProgresso", 0.95f);
		Host.Frame();
		// The first frame draws a 2 at 30px.
		Assert.Contains(Host.Drawn, l => l.EndsWith("30px \"2\""));

		// 512 is the centre of the 1024-wide screen, and 76.8 pixels make one world unit, so this
		// tap lands at world x 2. The ball is set moving at (2, 0, 0), and a second tap does not
		// change it.
		Host.Mouse(512 + 2 * 76.8f, 384, false);
		Send(campo, "OnMouseDown");
		Assert.Equal(new Vector3(2, 0, 0), ballBody.velocity);
		Send(campo, "OnMouseDown");
		Assert.Equal(new Vector3(2, 0, 0), ballBody.velocity);
		// One frame at speed 5 moves the player from x -1 to -0.9 and sets correndo.
		Host.Frame();
		Assert.Equal(-0.9f, jogador.transform.position.x, 4);
		Assert.True(jogador.animadorJogador.GetBool("correndo"));

		// The first contact touches the ball along alvoToque (3, 0, 4), giving (2.4, 0, 3.2). A
		// contact straight after it is ignored. Once paradinha 0.1 has passed, a contact at 0.12
		// seconds kicks at (0, 0, 5) with ChuteDireita, and later contacts do nothing.
		Send(jogador, "OnCollisionEnter", new Collision(bola.gameObject));
		Assert.Equal(new Vector3(2.4f, 0, 3.2f), ballBody.velocity);
		Send(jogador, "OnCollisionEnter", new Collision(bola.gameObject));
		Assert.Equal(new Vector3(2.4f, 0, 3.2f), ballBody.velocity);
		Host.Run(0.12f);
		Send(jogador, "OnCollisionEnter", new Collision(bola.gameObject));
		Assert.Equal(new Vector3(0, 0, 5), ballBody.velocity);
		Assert.Equal(new[] { "ChuteDireita" }, jogador.animadorJogador.triggers);
		Host.Run(0.12f);
		Send(jogador, "OnCollisionEnter", new Collision(bola.gameObject));
		Assert.Equal(new[] { "ChuteDireita" }, jogador.animadorJogador.triggers);

		// The keeper ignores its own collider. The ball makes it dive left at -40 with
		// PuloEsquerda.
		Send(goleiro, "OnTriggerEnter", goleiro.gameObject.AddComponent<Collider>());
		Send(goleiro, "OnTriggerEnter", ballCollider);
		Assert.Equal(-40f, goleiro.goleiro.velocity.x, 3);
		Assert.Equal(new[] { "PuloEsquerda" }, goleiro.goleiroAnimator.triggers);
		// The hands turn the ball back with forca (0, 0, -100), leaving it at (0, 0, -2).
		Send(espalma, "OnCollisionEnter", new Collision(bola.gameObject));
		Assert.Equal(new Vector3(0, 0, -2), ballBody.velocity);

		// The goal sets both statics, fills jogosProgresso from 0.95 to 1, and raises the record
		// to faseAtual 2. Stars show at once, score goes from 5 to 7 within a second, and Fase2
		// loads within 2.5 seconds.
		Send(gol, "OnTriggerEnter", ballCollider);
		Assert.True(GolObject.foiGol && CampoObject.jogoParado);
		Assert.Equal(1f, PlayerPrefs.GetFloat("jogosProgresso"));
		Assert.Equal(2, PlayerPrefs.GetInt("RecordFootball"));
		Assert.True(gol.stars[0].enabled);
		Host.Run(1f);
		Assert.Equal(7, PlayerPrefs.GetInt("score"));
		Host.Run(1.5f);
		Assert.Equal("Fase2", Application.loadedLevelName);
	}

	[Fact]
	public void LevelButtonsLockByRecord()
	{
		Host.BuildOrder.AddRange(new[] { "Menu", "Fase1", "Fase2", "Fase3" });
		PlayerPrefs.SetInt("RecordFootball", 2);
		PlayerPrefs.SetInt("RecordFootGolf", 1);
		// Football buttons for fases 2 and 3 with record 2: fase 2 opens and fase 3 keeps its
		// padlock.
		FootballBotaoFase[] football = Enumerable.Range(2, 2).Select(fase =>
		{
			FootballBotaoFase b = Add<FootballBotaoFase>();
			b.faseID = fase;
			b.levelID = 1;
			b.cadeado = new GameObject("cadeado");
			return b;
		}).ToArray();
		// Golf buttons for levels 2 and 3 with record 1: level 2 keeps its padlock, while level 3
		// is alwaysEnabled and opens.
		BotaoFase[] golf = Enumerable.Range(1, 2).Select(level =>
		{
			BotaoFase b = Add<BotaoFase>();
			b.levelID = level + 1;
			b.alwaysEnabled = level == 2;
			b.cadeado = new GameObject("cadeado");
			return b;
		}).ToArray();
		Host.Frame();
		Assert.Equal(new[] { false, true }, football.Select(b => b.cadeado.activeSelf));
		Assert.Equal(new[] { true, false }, golf.Select(b => b.cadeado.activeSelf));

		// Clicks on locked buttons load nothing within 0.4 seconds. Open buttons load their build
		// index: Fase1 for index 1 and Fase3 for index 3.
		Send(football[1], "OnClick");
		Send(golf[0], "OnClick");
		Host.Run(0.4f);
		Assert.Equal(string.Empty, Application.loadedLevelName);
		Send(football[0], "OnClick");
		Host.Run(0.4f);
		Assert.Equal("Fase1", Application.loadedLevelName);
		Send(golf[1], "OnClick");
		Host.Run(0.4f);
		Assert.Equal("Fase3", Application.loadedLevelName);
	}

	[Fact]
	public void GoalInAnEarlierLevelKeepsTheRecordAndScoresOnce()
	{
		// Record 5 is above faseAtual 2, so the goal leaves it at 5. Two trigger entries still add
		// 2 to score only once.
		PlayerPrefs.SetInt("RecordFootball", 5);
		Collider ball = Add<Collider>("bola");
		GolObject gol = Add<GolObject>("gol");
		gol.bola = ball;
		gol.feedback = gol.gameObject.AddComponent<Animator>();
		gol.stars = new ParticleRenderer[0];
		gol.audioSucesso = gol.audioTorcidaGol = gol.gameObject.AddComponent<AudioSource>();
		gol.faseAtual = 2;
		Send(gol, "OnTriggerEnter", ball);
		Send(gol, "OnTriggerEnter", ball);
		Host.Run(1.5f);
		Assert.Equal(5, PlayerPrefs.GetInt("RecordFootball"));
		Assert.Equal(2, PlayerPrefs.GetInt("score"));
	}
}
