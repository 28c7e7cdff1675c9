/*
 * Checks the store pack purchase against the Soomla test inventory, and checks the ad loader. A
 * BotaoComprar click shows the alpha overlay and puts the pending amount in compra before the
 * market purchase starts. A paid purchase credits score on a later frame and enlarges the score
 * font for a moment. An unpaid purchase clears compra and the overlay with no credit.
 */
using Soomla;
using Soomla.Example;
using UnityEngine;
using Xunit;

public class LojaTests : HostTest
{
	[Fact]
	public void PackIsCreditedOnlyWhenPaid()
	{
		PlayerPrefs.SetInt("score", 10);
		GameObject alpha = Add<SpriteRenderer>("alpha").gameObject;
		Add<SoomlaEventListener>("store").alpha = alpha;
		BotaoComprar botao = Add<BotaoComprar>("pacote1");
		botao.alpha = alpha;
		UILabel label = Add<UILabel>("label");
		Add<ScoreController>("score").scoreLabel = label;
		Host.Frame();
		bool shown = false;
		int compra = 0;
		// The handler records the overlay state and compra at the moment the purchase starts.
		Events.OnMarketPurchaseStarted += item => { shown = alpha.renderer.enabled; compra = PlayerPrefs.GetInt("compra"); };

		Send(botao, "OnClick");
		Assert.True(shown);
		Assert.Equal(4000, compra);
		// Unpaid: after 0.2 seconds score is unchanged, and compra, noads and the overlay are all
		// cleared.
		Host.Run(0.2f);
		Assert.Equal(10, PlayerPrefs.GetInt("score"));
		Assert.Equal(0, PlayerPrefs.GetInt("compra"));
		Assert.Equal(0, PlayerPrefs.GetInt("noads"));
		Assert.False(alpha.renderer.enabled);

		// Paid: noads is saved at once, and the 4000 is added on the next frame with the font at
		// 75. By 0.1 seconds the font is back to 55 and the label shows 4010.
		StoreInventory.PayNextPurchase();
		Send(botao, "OnClick");
		Assert.Equal(1, PlayerPrefs.GetInt("noads"));
		Assert.False(alpha.renderer.enabled);
		Assert.Equal(10, PlayerPrefs.GetInt("score"));
		Host.Frame();
		Assert.Equal(4010, PlayerPrefs.GetInt("score"));
		Assert.Equal(75, UserGUI.fontsize);
		Host.Run(0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("compra"));
		Assert.Equal(55, UserGUI.fontsize);
		Assert.Equal("4010", label.text);

		Send(botao, "OnClick");
		Host.Run(0.2f);
		Assert.Equal(4010, PlayerPrefs.GetInt("score"));

		PlayerPrefs.SetInt("compra", 4000);
		alpha.renderer.enabled = true;
		// A purchase of an unknown item also clears compra and hides the overlay.
		StoreInventory.BuyItem("unknown");
		Assert.Equal(0, PlayerPrefs.GetInt("compra"));
		Assert.False(alpha.renderer.enabled);
	}

	[Fact]
	public void AdIsAskedForUnlessNoAdsIsSaved()
	{
		string call = "com.unity.wrapper.LeadBoltUnity.loadAd(YOUR_LEADBOLT_SECTION_ID)";
		Add<LeadboltAds>();
		Host.Frame();
		Assert.Contains(call, Host.Log);

		Host.Log.Clear();
		// With noads saved, the loadAd call is not logged.
		PlayerPrefs.SetInt("noads", 1);
		Add<LeadboltAds>();
		Host.Frame();
		Assert.DoesNotContain(call, Host.Log);
	}
}
