/*
 * Plays the gym and crowd scenes end to end. Each test registers a scene builder in Host.Scenes,
 * loads it with Application.LoadLevel, then runs frames and sends mouse messages. It checks
 * PlayerPrefs, animator triggers and the unlock prompt text collected in Host.Drawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AcademiaTorcidaTests : HostTest
{
	/// <summary>
	/// Asks fills this with the price and the current score, so 50 and 30 give "...for 50 Golden
	/// Balls? You have 30.", matched as the quoted end of a drawn line.
	/// </summary>
	const string Prompt = "Do you want to unlock this item for {0} Golden Balls? You have {1}.";

	static bool Asks(int price, int score)
	{
		return Host.Drawn.Any(l => l.EndsWith("\"" + string.Format(Prompt, price, score) + "\""));
	}

	/// <summary>
	/// The object stays inactive while the public fields are set by reflection. The component's
	/// startup messages then run only at SetActive(true), when productName, price, cadeado and
	/// lockScreen are already in place.
	/// </summary>
	static T Unlockable<T>(string productName, int price) where T : MonoBehaviour
	{
		GameObject go = new GameObject(productName);
		go.SetActive(false);
		T item = go.AddComponent<T>();
		typeof(T).GetField("productName").SetValue(item, productName);
		typeof(T).GetField("price").SetValue(item, price);
		typeof(T).GetField("cadeado").SetValue(item, Add<SpriteRenderer>("cadeado").gameObject);
		typeof(T).GetField("lockScreen").SetValue(item, Add<Collider2D>("lockScreen"));
		go.SetActive(true);
		return item;
	}

	[Fact]
	public void GymItemIsBoughtThenTrainsTheCharacter()
	{
		AcademiaAparelho supino = null, esteira = null;
		Animator anim = null;
		SpriteRenderer peso = null, bicicleta = null;
		Host.Scenes["Academia"] = () =>
		{
			GameObject player = new GameObject("Player") { tag = "Player" };
			anim = player.AddComponent<Animator>();
			player.AddComponent<AcademiaController>();
			peso = new GameObject("peso") { tag = "Exercicio1" }.AddComponent<SpriteRenderer>();
			bicicleta = new GameObject("bicicleta") { tag = "Exercicio2" }.AddComponent<SpriteRenderer>();
			supino = Unlockable<AcademiaAparelho>("supino", 50);
			supino.state = "Supino";
			supino.tagExercicio = "Exercicio1";
			esteira = Unlockable<AcademiaAparelho>("esteira", 500);
		};
		// A score of 30 is below the price of 50, and progress 0.98 leaves room for one exercise
		// to bring it to the 1 asserted further down.
		PlayerPrefs.SetInt("score", 30);
		PlayerPrefs.SetFloat("academiaProgresso", 0.98f);
		Application.LoadLevel("Academia");
		Host.Frame();

		Send(supino, "OnMouseDown");
		Assert.Equal(1.2f, supino.transform.localScale.x, 4);
		Send(supino, "OnMouseUp");
		Host.Frame();
		Assert.True(Asks(50, 30));
		Assert.True(supino.lockScreen.enabled);
		// A tap at screen point (600, 410) dismisses the prompt; two frames later it is no longer
		// drawn and the lock screen collider is off again.
		Host.Tap(600, 410);
		Host.Frame();
		Host.Frame();
		Assert.False(Asks(50, 30));
		Assert.False(supino.lockScreen.enabled);

		// With 120 the purchase goes through: 120 - 50 leaves 70, the pref named after the item is
		// set to 1 and its padlock is hidden.
		PlayerPrefs.SetInt("score", 120);
		Answer(supino, true);
		Host.Frame();
		Assert.Equal(70, PlayerPrefs.GetInt("score"));
		Assert.Equal(1, PlayerPrefs.GetInt("supino"));
		Assert.False(supino.cadeado.renderer.enabled);

		// An owned item shows only the sprite carrying its tagExercicio tag, fires its state
		// trigger and brings progress from 0.98 to exactly 1.
		Send(supino, "OnMouseDown");
		Assert.True(peso.enabled);
		Assert.False(bicicleta.enabled);
		Assert.Equal(new[] { "Supino" }, anim.triggers);
		Assert.Equal(1f, PlayerPrefs.GetFloat("academiaProgresso"));
		// Clicking the character repeats the last triggered state.
		Send(anim, "OnMouseDown");
		Assert.Equal(new[] { "Supino", "Supino" }, anim.triggers);
		// Raising the static disable flag hides the exercise sprite on the next frame.
		AcademiaController.disable = true;
		Host.Frame();
		Assert.False(peso.enabled);

		// Saying yes to the 500 item with only 70 loads the Loja level instead and leaves the
		// score untouched.
		Answer(esteira, true);
		Host.Frame();
		Assert.Equal("Loja", Application.loadedLevelName);
		Assert.Equal(70, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void CrowdCelebratesAndCheers()
	{
		ComemoracaoBotaoComemoracao danca = null, samba = null;
		Animator player = null, bg = null;
		ComemoracaoTorcidaAudio torcida = null;
		Animator[] flashes = null;
		Host.Scenes["Torcida"] = () =>
		{
			Add<AudioSource>("audio").gameObject.tag = "AudioTorcida";
			player = Add<Animator>("Player");
			player.gameObject.tag = "Player";
			player.gameObject.AddComponent<ComemoracaoController>();
			danca = Unlockable<ComemoracaoBotaoComemoracao>("danca", 10);
			danca.animatorState = "Danca";
			samba = Unlockable<ComemoracaoBotaoComemoracao>("samba", 500);
			bg = Add<Animator>("bg");
			GameObject torcidaGo = new GameObject("torcida");
			torcidaGo.SetActive(false);
			torcidaGo.AddComponent<AudioSource>();
			torcida = torcidaGo.AddComponent<ComemoracaoTorcidaAudio>();
			torcida.bgGO = bg.gameObject;
			torcida.particleGold = Add<ParticleEmitter>("gold").gameObject;
			torcida.particleSilver = Add<ParticleEmitter>("silver").gameObject;
			torcidaGo.SetActive(true);
			flashes = Enumerable.Range(0, 12).Select(i => Add<Animator>("flash" + i)).ToArray();
			Add<FlashRandom>().flash = flashes.Select(f => f.gameObject).ToArray();
		};
		// A danca pref of 1 marks that item as owned, so its click plays straight away; the click
		// adds 0.03 to the 0.5 progress, giving 0.53.
		PlayerPrefs.SetInt("danca", 1);
		PlayerPrefs.SetFloat("torcidaProgresso", 0.5f);
		Application.LoadLevel("Torcida");
		Host.Frame();

		Send(danca, "OnMouseDown");
		Assert.Equal(new[] { "Danca" }, player.triggers);
		Assert.Equal(0.53f, PlayerPrefs.GetFloat("torcidaProgresso"), 5);
		Send(player, "AudioGolPlay");
		Assert.True(GameObject.FindGameObjectWithTag("AudioTorcida").GetComponent<AudioSource>().isPlaying);

		// The background stays on Idle while the crowd audio is silent. It switches to Gol, with
		// the gold particles emitting, one frame after that audio starts.
		Assert.Equal("Idle", bg.triggers.Last());
		torcida.GetComponent<AudioSource>().Play();
		Host.Frame();
		Assert.Equal("Gol", bg.triggers.Last());
		Assert.True(torcida.particleGold.particleEmitter.emit);
		// While the static paused flag is set, stopping the audio leaves the background on Gol.
		ComemoracaoTorcidaAudio.paused = true;
		torcida.GetComponent<AudioSource>().Stop();
		Host.Frame();
		Assert.Equal("Gol", bg.triggers.Last());
		// 2.1 simulated seconds give FlashRandom time to fire more than one trigger across the
		// twelve flashes.
		Host.Run(2.1f);
		Assert.True(flashes.Sum(f => f.triggers.Count) > 1);

		Send(samba, "OnMouseDown");
		Host.Frame();
		// No score pref is set in this test, so the prompt reports 0. The tap at (180, 410),
		// followed by 0.6 s, leads to the Loja level.
		Assert.True(Asks(500, 0));
		Host.Tap(180, 410);
		Host.Run(0.6f);
		Assert.Equal("Loja", Application.loadedLevelName);
	}

	[Fact]
	public void StarButtonTogglesTheParticles()
	{
		// Each click on the star toggles both particle renderers, starting from shown.
		ComemoracaoEstrelaController estrela = Add<ComemoracaoEstrelaController>();
		estrela.particleGold = Add<ParticleRenderer>("gold").gameObject;
		estrela.particleGold.AddComponent<ParticleEmitter>();
		estrela.particleSilver = Add<ParticleRenderer>("silver").gameObject;
		estrela.particleSilver.AddComponent<ParticleEmitter>();
		Send(estrela, "OnMouseDown");
		Assert.False(estrela.particleGold.renderer.enabled || estrela.particleSilver.renderer.enabled);
		Send(estrela, "OnMouseDown");
		Assert.True(estrela.particleGold.renderer.enabled && estrela.particleSilver.renderer.enabled);
	}
}
