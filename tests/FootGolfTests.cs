/*
 * Drives foot golf through one full hole, then checks each course object on its own. The first
 * test aims with the left and right buttons, kicks through BotaoChutar and ChutarBola, and lets
 * the ball come to rest so the arrow and player follow it. It then sinks the ball and waits for
 * the next level to load. The second test sends trigger messages with a ball collider straight to
 * the spring, glue, bonus and star objects. It checks velocity, scale, saved keys and destruction
 * over time.
 */
using UnityEngine;
using Xunit;

public class FootGolfTests : HostTest
{
	[Fact]
	public void AimKickResetAndGoal()
	{
		// Build index 2 is Golf2, so nextLevelID 2 is expected to load it after the goal.
		Host.BuildOrder.AddRange(new[] { "Menu", "Golf1", "Golf2" });
		// The record starts at 1 so that the goal here is expected to raise it to 2.
		PlayerPrefs.SetInt("RecordFootGolf", 1);
		Animator player = Add<Animator>("Player");
		player.gameObject.tag = "Player";
		GameObject go = new GameObject("golf");
		// The controller is wired while its object is inactive, so its start-up code runs with
		// every field already set.
		go.SetActive(false);
		GolfController golf = go.AddComponent<GolfController>();
		golf.bola = Add<Rigidbody2D>("bola").gameObject;
		golf.seta = new GameObject("seta");
		golf.barraForca = Add<UISlider>("forca");
		golf.barraForca.value = 0.4f;
		golf.golParticulas = Add<ParticleSystem>("particulas");
		golf.golParticulas.gameObject.SetActive(false);
		golf.gol = Add<SpriteRenderer>("gol").gameObject;
		golf.nextLevelID = 2;
		go.SetActive(true);
		BotaoSetAlpha left = Add<BotaoSetAlpha>("left"), right = Add<BotaoSetAlpha>("right");
		left.leftButton = true;
		Host.Frame();

		// Holding left for one second takes the aim to 105, puts the arrow at 55 degrees and flips
		// the player to face left. Holding right for one second brings the aim to 45 and flips the
		// player back.
		Send(left, "OnPress", true);
		Host.Run(1f);
		Send(left, "OnPress", false);
		Host.Frame();
		Assert.Equal(105f, golf.GetAlpha(), 2);
		Assert.Equal(55f, golf.seta.transform.localEulerAngles.z, 2);
		Assert.Equal(-1f, player.transform.localScale.x);
		Send(right, "OnPress", true);
		Host.Run(1f);
		Send(right, "OnPress", false);
		Host.Frame();
		Assert.Equal(45f, golf.GetAlpha(), 2);
		Assert.Equal(1f, player.transform.localScale.x);

		BotaoChutar chutar = Add<BotaoChutar>();
		// The first click hides the arrow. After ChutarBola and the second click, the player has
		// fired Chutar exactly once.
		Send(chutar, "OnClick");
		Assert.False(golf.seta.activeSelf);
		Send(golf, "ChutarBola");
		Send(chutar, "OnClick");
		Assert.Equal(new[] { "Chutar" }, player.triggers);
		// Power 0.4 gives 0.6: x is scaled by it twice, y once.
		Vector2 v = golf.bola.rigidbody2D.velocity;
		// 0.7071 is the cosine and sine of the 45-degree aim set above.
		Assert.Equal(20 * 0.7071f * 0.36f, v.x, 3);
		Assert.Equal(20 * 0.7071f * 0.6f, v.y, 3);
		// After six seconds the ball has stopped. The arrow comes back at the ball with z 1, and
		// the player stands 0.24 above it at z 10.
		golf.bola.transform.position = new Vector3(4, 2, 0);
		Host.Run(6f);
		Assert.True(golf.seta.activeSelf);
		Assert.Equal(0f, golf.bola.rigidbody2D.velocity.x);
		Assert.Equal(new Vector3(4, 2, 1), golf.seta.transform.position);
		Assert.Equal(new Vector3(4, 2.24f, 10), player.transform.position);

		// A collider entering the hole counts as a goal: particles show, the ball and hole hide,
		// the player celebrates, the record rises, and Golf2 loads within 3.3 seconds.
		Send(Add<GolGolfObject>("buraco"), "OnTriggerEnter2D", Add<Collider2D>());
		Assert.True(golf.golParticulas.gameObject.activeSelf);
		Assert.False(golf.bola.activeSelf || golf.gol.renderer.enabled);
		Assert.Equal("Comemoracao1", player.triggers[1]);
		Assert.Equal(2, PlayerPrefs.GetInt("RecordFootGolf"));
		Host.Run(3.3f);
		Assert.Equal("Golf2", Application.loadedLevelName);
	}

	[Fact]
	public void CourseObjectsActOnTheBall()
	{
		// Score starts at 3 so the star pickup below can be seen adding exactly one.
		PlayerPrefs.SetInt("score", 3);
		Collider2D ball = Add<Collider2D>("ball"), other = Add<Collider2D>("other");
		Rigidbody2D body = ball.gameObject.AddComponent<Rigidbody2D>();
		body.velocity = new Vector2(3, -3);
		body.angularVelocity = 5;
		MolaObject mola = Add<MolaObject>();
		// The spring turns a ball moving at (3, -3) into (-14, 14) and clears its spin. It bulges
		// to 1.2 scale and is back to 1 within 0.12 seconds.
		Send(mola, "OnTriggerEnter2D", ball);
		Assert.Equal(new Vector3(-14, 14, 0), (Vector3)body.velocity);
		Assert.Equal(0f, body.angularVelocity);
		Assert.Equal(1.2f, mola.transform.localScale.x, 4);
		Host.Run(0.12f);
		Assert.Equal(1f, mola.transform.localScale.x, 4);
		Send(Add<GrudeObject>(), "OnTriggerEnter2D", ball);
		Assert.Equal(Vector3.zero, (Vector3)body.velocity);

		GameObject go = new GameObject("bonus");
		go.SetActive(false);
		BonusObject bonus = go.AddComponent<BonusObject>();
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Collider2D>();
		bonus.PlayerPrefsString = "bonus1";
		bonus.desativar = new[] { new GameObject("premio") };
		bonus.particulas = Add<ParticleSystem>("particulas");
		bonus.particulas.gameObject.SetActive(false);
		go.SetActive(true);
		// A copy made before the pickup is still active, while a copy made after it is not.
		GameObject copy = (GameObject)Object.Instantiate(go);
		Send(bonus, "OnTriggerEnter2D", ball);
		Assert.False(go.renderer.enabled || go.collider2D.enabled || bonus.desativar[0].activeSelf);
		Assert.True(bonus.particulas.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("bonus1"));
		Assert.True(copy.activeSelf);
		Assert.False(((GameObject)Object.Instantiate(go)).activeSelf);
		// MostraPremioBotao hides itself on its first frame once bonus1 is saved.
		MostraPremioBotao premio = Add<MostraPremioBotao>();
		premio.playerPrefsKey = "bonus1";
		Host.Frame();
		Assert.False(premio.gameObject.activeSelf);

		DestroyOnCollision estrela = Add<DestroyOnCollision>();
		estrela.permitido = ball;
		// A collider other than permitido is ignored. The allowed ball adds one point within 0.04
		// seconds, and the star is gone by 0.14 seconds with no second point.
		Send(estrela, "OnTriggerEnter2D", other);
		Send(estrela, "OnTriggerEnter2D", ball);
		Host.Run(0.04f);
		Assert.Equal(4, PlayerPrefs.GetInt("score"));
		Assert.True(estrela);
		Host.Run(0.1f);
		Assert.False(estrela);
		Assert.Equal(4, PlayerPrefs.GetInt("score"));
	}
}
