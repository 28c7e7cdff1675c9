using UnityEngine;
using Soomla;
using Soomla.Example;

/// <summary>
/// The shop's button for one Golden Balls pack: pacote is its index in SoomlaStore's packs,
/// smallest first. SoomlaEventListener credits "compra" when the store reports the purchase.
/// </summary>
public class BotaoComprar : MonoBehaviour {

	public int pacote;
	public GameObject alpha;

	void OnClick () {
		VirtualCurrencyPack pack = new SoomlaStore().GetCurrencyPacks()[pacote];
		PlayerPrefs.SetInt("compra", pack.CurrencyAmount);
		alpha.renderer.enabled = true;
		StoreInventory.BuyItem(pack.ItemId);
	}
}
