/*
 * Drives the locker room scene: previewing, equipping and buying kits and boots, swapping
 * characters, the NGUI menu and grid helpers, loading the saved character from resources, and a
 * character wearing saved clothes. Characters carry sprite arrays whose sprite names end in their
 * array index, so a sprite name shows which entry a part wears. Locker() wires a
 * VestiarioGUIController on an inactive object and fills its public references before activating
 * it. Tests then send OnClick to the receivers and read sprites, active flags and PlayerPrefs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class VestiarioTests : HostTest
{
	VestiarioGUIController gui;
	GameObject neymar, messi;
	VestiarioClickEventReceiver[] kits, characters;
	/// <summary>
	/// Action buttons keyed by their click type, for Click(ClickType).
	/// </summary>
	readonly Dictionary<ClickType, VestiarioClickEventReceiver> buttons = new Dictionary<ClickType, VestiarioClickEventReceiver>();

	/// <summary>
	/// Builds an inactive character tagged Player, with a look of eleven part renderers and four
	/// sprites for each of eight kit fields, plus an animator and PlayerAnimatorController.
	/// </summary>
	static GameObject Character(string nome, int id)
	{
		GameObject go = new GameObject(nome) { tag = "Player" };
		go.SetActive(false);
		CustomizarAparencia look = go.AddComponent<CustomizarAparencia>();
		look.personagem = nome;
		look.personagemID = id;
		// Parts are children of the character, so the swap test can move one and see it restored.
		look.original = Enumerable.Range(0, 11).Select(i => Part(go, i)).ToArray();
		foreach (string kit in new[] { "corpo", "bracod", "calcao", "calcaod", "meiaod", "chuteirad", "chuteirae", "gola" })
			typeof(CustomizarAparencia).GetField(kit).SetValue(look, Sprites(kit));
		go.AddComponent<Animator>();
		go.AddComponent<PlayerAnimatorController>();
		return go;
	}

	static SpriteRenderer Part(GameObject character, int i)
	{
		GameObject part = new GameObject("part" + i);
		part.transform.parent = character.transform;
		return part.AddComponent<SpriteRenderer>();
	}

	static Sprite[] Sprites(string kit)
	{
		// Sprite k is named kit plus k, so kit corpo index 2 shows as corpo2.
		return Enumerable.Range(0, 4).Select(k => new Sprite { name = kit + k }).ToArray();
	}

	VestiarioClickEventReceiver Receiver(ClickType type, string icon, int id, int cost)
	{
		VestiarioClickEventReceiver r = Add<VestiarioClickEventReceiver>(icon);
		r.gameObject.AddComponent<UISprite>().spriteName = icon;
		r.clickType = type;
		// A single id fills the kit, character and boot ids, and icon names the button, its sprite
		// and team.
		r.uniformeID = r.personagemID = r.chuteiraID = id;
		r.custoItem = cost;
		r.teamName = icon;
		return r;
	}

	/// <summary>The locker room: four kits (costs 0, 50, 80, 500), Neymar and Messi, two boots.</summary>
	void Locker(bool carregar = false)
	{
		// Neymar is character id 0 and Messi id 1.
		neymar = Character("Neymar", 0);
		messi = Character("Messi", 1);
		GameObject go = new GameObject("Vestiario");
		go.SetActive(false);
		// The loader variant adds CarregarPersonagem and gives the controller no scene characters.
		if (carregar)
			go.AddComponent<CarregarPersonagem>();
		gui = go.AddComponent<VestiarioGUIController>();
		// Every public GameObject field gets a fresh object, and every MonoBehaviour field a fresh
		// component of that type, so the controller runs with no null references.
		foreach (FieldInfo f in typeof(VestiarioGUIController).GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(GameObject))
				f.SetValue(gui, new GameObject(f.Name));
			else if (f.FieldType.IsSubclassOf(typeof(MonoBehaviour)))
				f.SetValue(gui, new GameObject(f.Name).AddComponent(f.FieldType));
		// Four kits with ids 0 to 3 cost 0, 50, 80 and 500. Both characters cost 300, and the
		// boots cost 0 and 30.
		kits = new[] { 0, 50, 80, 500 }.Select((cost, id) => Receiver(ClickType.EscolherTime, "kit" + id, id, cost)).ToArray();
		characters = new[] { neymar, messi }.Select((c, id) => Receiver(ClickType.EscolherPersonagem, "char" + id, id, 300)).ToArray();
		characters[0].personagem = neymar;
		characters[1].personagem = messi;
		gui.botoesUniforme = kits;
		gui.botoesPersonagem = characters;
		gui.botoesChuteira = new[] { Receiver(ClickType.EscolherChuteira, "boot0", 0, 0), Receiver(ClickType.EscolherChuteira, "boot1", 1, 30) };
		gui.personagens = carregar ? new GameObject[0] : new[] { neymar, messi };
		foreach (ClickType type in new[] { ClickType.DefinirUniforme, ClickType.DesbloquearUniforme, ClickType.DefinirChuteira, ClickType.ConfirmarDesbloqueio })
			buttons[type] = Receiver(type, type.ToString(), 0, 0);
		// Activation comes last, after every field is set.
		go.SetActive(true);
		Host.Frame();
	}

	void Click(VestiarioClickEventReceiver r) { Send(r, "OnClick"); }
	void Click(ClickType type) { Click(buttons[type]); }

	[Fact]
	public void KitsAndBootsArePreviewedEquippedAndUnlocked()
	{
		// Score 100 with kit 1 already unlocked.
		PlayerPrefs.SetInt("score", 100);
		PlayerPrefs.SetInt("Uniforme1", 1);
		Locker();
		CustomizarAparencia look = neymar.GetComponent<CustomizarAparencia>();
		GameObject cadeado = new GameObject("cadeado");
		// The padlock under kit 2 marks a shirt.
		cadeado.transform.parent = kits[2].transform;
		cadeado.AddComponent<VestiarioCadeado>().camisa = true;
		Host.Frame();

		// Previewing unlocked kit 1 shows its plate and sprites, and offers Define rather than
		// Unlock.
		Click(kits[1]);
		Assert.Equal("kit1", gui.camisaPlacaSprite.spriteName);
		Assert.Equal("corpo1", look.original[0].sprite.name);
		Assert.True(gui.botaoDefinirUniforme.activeSelf);
		Assert.False(gui.botaoDesbloquearUniforme.activeSelf);
		// Define saves the kit as roupa0 and roupa7 for Neymar and triggers Comemoracao1.
		Click(ClickType.DefinirUniforme);
		Assert.Equal(1, PlayerPrefs.GetInt("Neymar_roupa0"));
		Assert.Equal(1, PlayerPrefs.GetInt("Neymar_roupa7"));
		Assert.Contains("Comemoracao1", neymar.GetComponent<Animator>().triggers);

		// Locked kit 2 offers Unlock, which shows its cost of 80 in the purchase panel.
		Click(kits[2]);
		Assert.False(gui.botaoDefinirUniforme.activeSelf);
		Assert.True(gui.botaoDesbloquearUniforme.activeSelf);
		Click(ClickType.DesbloquearUniforme);
		Assert.Equal("80", gui.custoItemLabel.text);
		Assert.True(gui.painelComprar.gameObject.activeSelf);
		// Confirming spends 80 of 100, saves Uniforme2 and offers Define. The padlock hides on the
		// next frame.
		Click(ClickType.ConfirmarDesbloqueio);
		Assert.Equal(20, PlayerPrefs.GetInt("score"));
		Assert.Equal(1, PlayerPrefs.GetInt("Uniforme2"));
		Assert.True(gui.botaoDefinirUniforme.activeSelf);
		Assert.True(cadeado.activeSelf);
		Host.Frame();
		Assert.False(cadeado.activeSelf);

		// Previewing boot 1 dresses part 8 and keeps the kit 2 preview on the body.
		Click(gui.botoesChuteira[1]);
		Assert.Equal("chuteirad1", look.original[8].sprite.name);
		Assert.Equal("corpo2", look.original[0].sprite.name);
		// Defining the boot saves roupa9 and leaves roupa0 at the earlier kit 1.
		Click(ClickType.DefinirChuteira);
		Assert.Equal(1, PlayerPrefs.GetInt("Neymar_roupa9"));
		Assert.Equal(1, PlayerPrefs.GetInt("Neymar_roupa0"));

		// Kit 3 at 500 is more than the remaining 20, so confirming sends the player to Loja2
		// without unlocking or spending.
		Click(kits[3]);
		Click(ClickType.DesbloquearUniforme);
		Click(ClickType.ConfirmarDesbloqueio);
		Host.Run(0.3f);
		Assert.Equal("Loja2", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("Uniforme3"));
		Assert.Equal(20, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void ChoosingAnotherCharacterSwapsTheModelAndRestoresItsPose()
	{
		Locker();
		// The arm is moved so the test can check that the pose is restored later.
		Transform arm = neymar.GetComponent<CustomizarAparencia>().original[1].transform;
		arm.localPosition = new Vector3(3, 3, 0);

		// Messi is not owned, so the Unlock button is offered. Within 0.12 seconds Neymar is
		// hidden and Messi shown, with his name and plate.
		Click(characters[1]);
		Assert.True(gui.botaoDesbloquearPersonagem.activeSelf);
		Host.Run(0.12f);
		Assert.False(neymar.activeSelf);
		Assert.True(messi.activeSelf);
		Assert.Equal("Messi", gui.nomePersonagem());
		Assert.Equal("char1", gui.personagemPlacaSprite.spriteName);

		// Neymar offers Define, and on showing again his arm is back at the origin.
		Click(characters[0]);
		Assert.True(gui.botaoDefinirPersonagem.activeSelf);
		Host.Run(0.12f);
		Assert.True(neymar.activeSelf);
		Assert.Equal(Vector3.zero, arm.localPosition);
	}

	[Fact]
	public void MenuFollowsTheCentredChildAndGridsAreLaidOut()
	{
		Locker();
		// The kit submenu starts hidden so that centring can be seen turning it on.
		gui.subMenuUniforme.SetActive(false);
		Click(kits[0]);
		// Centring the grid on the kit menu shows the kit submenu and hides the character submenu.
		// Kit 0 costs nothing, so Unlock is hidden.
		gui.menuGrid.CenterOn(gui.menuUniforme.transform);
		Host.Frame();
		Assert.True(gui.subMenuUniforme.activeSelf);
		Assert.False(gui.subMenuPersonagem.activeSelf);
		Assert.False(gui.botaoDesbloquearUniforme.activeSelf);

		GameObject item = new GameObject("item");
		item.transform.parent = gui.menuGrid.transform;
		// A child with UICenterOnStart becomes the grid's centred object.
		item.AddComponent<UICenterOnStart>();
		Host.Frame();
		Assert.Same(item, gui.menuGrid.centeredObject);

		UIPanel panel = Add<UIPanel>("panel");
		panel.clipping = UIDrawCall.Clipping.SoftClip;
		panel.gameObject.AddComponent<UIScrollView>();
		UIGrid grid = Add<UIGrid>("grid");
		grid.transform.parent = panel.transform;
		GameObject[] cells = Enumerable.Range(0, 3).Select(i => new GameObject("cell" + i)).ToArray();
		foreach (GameObject cell in cells)
			cell.transform.parent = grid.transform;
		// The middle cell is inactive, and after one frame the third cell sits at x 200.
		cells[1].SetActive(false);
		grid.gameObject.AddComponent<OrganizarGrid>().grid = grid;
		Host.Frame();
		Assert.Equal(200f, cells[2].transform.localPosition.x);
		cells[2].AddComponent<UICenterOnStart>();
		// Within three seconds the soft-clipped panel has scrolled to -200 to centre the third
		// cell.
		Host.Run(3f);
		Assert.Equal(new Vector3(-200, 0, 0), panel.transform.localPosition);
	}

	[Fact]
	public void CarregarPersonagemLoadsTheSavedCharacterAndHandsNewOnesToTheLockerRoom()
	{
		foreach (string nome in new[] { "Neymar", "Messi" })
		{
			// Each character is registered as a resource under Personagens/ with its name.
			GameObject prefab = Host.Asset(Character(nome, nome == "Messi" ? 1 : 0));
			prefab.SetActive(true);
			Host.Assets["Personagens/" + nome] = prefab;
		}
		Locker(true);
		CarregarPersonagem loader = gui.GetComponent<CarregarPersonagem>();
		// With nothing saved, Neymar is loaded, saved as the current character and marked owned.
		// He is placed at the loader's position and scale.
		Assert.Equal("Neymar", PlayerPrefs.GetString("personagem"));
		Assert.Equal(1, PlayerPrefs.GetInt("personagemNeymar"));
		GameObject saved = GameObject.FindGameObjectWithTag("Player");
		Assert.Equal(loader.posicaoPersonagem, saved.transform.position);
		Assert.Equal(loader.escalaPersonagem, saved.transform.localScale);
		Host.Frame();
		Assert.Equal("Neymar", gui.nomePersonagem());

		// Showing Messi hides Neymar and puts Messi at the same position with his name and plate.
		loader.MostrarPersonagem("Messi");
		Assert.False(saved.activeSelf);
		Assert.Equal("Messi", gui.nomePersonagem());
		Assert.Equal("char1", gui.personagemPlacaSprite.spriteName);
		Assert.Equal(loader.posicaoPersonagem, GameObject.FindGameObjectWithTag("Player").transform.position);
	}

	[Fact]
	public void CustomCharacterWearsTheSavedLook()
	{
		// Neymar's saved look: roupa0 at 2 and roupa9 at 3.
		PlayerPrefs.SetInt("Neymar_roupa0", 2);
		PlayerPrefs.SetInt("Neymar_roupa9", 3);
		GameObject go = new GameObject("Neymar");
		go.SetActive(false);
		CustomCharacter look = go.AddComponent<CustomCharacter>();
		look.personagem = "Neymar";
		look.original = Enumerable.Range(0, 10).Select(i => Part(go, i)).ToArray();
		// Each Sprite[] field gets four sprites named after the field.
		foreach (FieldInfo f in typeof(CustomCharacter).GetFields().Where(f => f.FieldType == typeof(Sprite[])))
			f.SetValue(look, Sprites(f.Name));
		go.SetActive(true);
		// Part 0 wears corpo2 and part 9 chuteirae3, while parts with nothing saved wear index 0.
		Assert.Equal(new[] { "corpo2", "bracod0", "bracoe0", "calcao0", "calcaod0", "calcaoe0", "meiaod0", "meiaoe0", "chuteirad0", "chuteirae3" },
			look.original.Select(r => r.sprite.name));
	}
}
