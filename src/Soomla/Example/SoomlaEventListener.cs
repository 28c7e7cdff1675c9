/*
 * Connects store events to game state. The constructor subscribes handlers to the static Events
 * hub, and Start then initialises StoreController with the SoomlaStore asset set. A completed
 * market or item purchase stores the "noads" flag, hides the alpha object's renderer and runs
 * Ponto. Ponto pulses the scoreboard font through UserGUI.PlacarPonto and credits the pending
 * "compra" amount to "score". A cancelled purchase or a store error clears "compra" without
 * crediting anything, and most other events have empty handlers.
 */
using System;
using System.Collections;
using UnityEngine;
using Soomla;

namespace Soomla.Example
{
	public class SoomlaEventListener: MonoBehaviour
	{

		public GameObject alpha;

		/// <summary>
		/// Each construction of this component adds its own set of delegates to the static events,
		/// so every subscribed instance runs its handler once per event.
		/// </summary>
		public SoomlaEventListener() {
			Events.OnMarketPurchase += new Action<PurchasableVirtualItem>(onMarketPurchase);
			Events.OnMarketRefund += new Action<PurchasableVirtualItem>(onMarketRefund);
			Events.OnItemPurchased += new Action<PurchasableVirtualItem>(onItemPurchased);
			Events.OnGoodEquipped += new Action<EquippableVG>(onGoodEquipped);
			Events.OnGoodUnEquipped += new Action<EquippableVG>(onGoodUnequipped);
			Events.OnGoodUpgrade += new Action<VirtualGood, UpgradeVG>(onGoodUpgrade);
			Events.OnBillingSupported += new Events.Action(onBillingSupported);
			Events.OnBillingNotSupported += new Events.Action(onBillingNotSupported);
			Events.OnMarketPurchaseStarted += new Action<PurchasableVirtualItem>(onMarketPurchaseStarted);
			Events.OnItemPurchaseStarted += new Action<PurchasableVirtualItem>(onItemPurchaseStarted);
			Events.OnUnexpectedErrorInStore += new Action<string>(onUnexpectedErrorInStore);
			Events.OnCurrencyBalanceChanged += new Action<VirtualCurrency, int, int>(onCurrencyBalanceChanged);
			Events.OnGoodBalanceChanged += new Action<VirtualGood, int, int>(onGoodBalanceChanged);
			Events.OnMarketPurchaseCancelled += new Action<PurchasableVirtualItem>(onMarketPurchaseCancelled);
			Events.OnRestoreTransactionsStarted += new Events.Action(onRestoreTransactionsStarted);
			Events.OnRestoreTransactions += new Action<bool>(onRestoreTransactions);
			Events.OnStoreControllerInitialized += new Events.Action(onStoreControllerInitialized);
			Events.OnIabServiceStarted += new Events.Action(onIabServiceStarted);	
			Events.OnIabServiceStopped += new Events.Action(onIabServiceStopped);
		}

		void Start() {
			// The handlers are already attached by the constructor, which runs before Start, so
			// events raised during initialisation reach them.
			StoreController.Initialize(new SoomlaStore());
		}

		/// <summary>
		/// This handler does the same three steps as onItemPurchased. The alpha field must be
		/// assigned, because its renderer is read on every purchase.
		/// </summary>
		public void onMarketPurchase (PurchasableVirtualItem pvi) { 
			PlayerPrefs.SetInt ("noads", 1);
			StartCoroutine(Ponto());
			alpha.renderer.enabled = false;
		}

		public void onMarketRefund (PurchasableVirtualItem pvi) { }

		public void onItemPurchased (PurchasableVirtualItem pvi) { 
			PlayerPrefs.SetInt ("noads", 1);
			StartCoroutine(Ponto());
			alpha.renderer.enabled = false;
		}

		public void onGoodEquipped (EquippableVG good) { }

		public void onGoodUnequipped (EquippableVG good) { }

		public void onGoodUpgrade (VirtualGood good, UpgradeVG currentUpgrade) { }

		public void onBillingSupported () { }

		public void onBillingNotSupported () { }

		public void onMarketPurchaseStarted (PurchasableVirtualItem pvi) { }

		public void onItemPurchaseStarted (PurchasableVirtualItem pvi) { }

		/// <summary>
		/// Clearing "compra" here means no later Ponto run can credit an amount for a purchase that
		/// did not finish.
		/// </summary>
		public void onMarketPurchaseCancelled (PurchasableVirtualItem pvi) { 
			PlayerPrefs.SetInt ("compra", 0);
			alpha.renderer.enabled = false;
		}

		public void onUnexpectedErrorInStore (string message) { 
			PlayerPrefs.SetInt ("compra", 0);
			alpha.renderer.enabled = false;
		}

		public void onCurrencyBalanceChanged (VirtualCurrency virtualCurrency, int balance, int amountAdded) { }

		public void onGoodBalanceChanged (VirtualGood good, int balance, int amountAdded) { }

		public void onRestoreTransactionsStarted () { }

		public void onRestoreTransactions (bool success) { }

		public void onStoreControllerInitialized () { }

		public void onIabServiceStarted() { }

		public void onIabServiceStopped() { }

		/// <summary>
		/// The font goes to 65 at once, to 75 after 0.0125 s, to 55 after another 0.025 s, then to
		/// 45 and back to 55 at 0.0125 s steps, about 0.0625 s in total. The coroutine belongs to
		/// this component, so it stops if the component's object is destroyed or deactivated, and
		/// "compra" is then left uncleared.
		/// </summary>
		IEnumerator Ponto() {
			// fonte do placar aumenta
			UserGUI.PlacarPonto(65);
			yield return new WaitForSeconds(0.0125f);
			UserGUI.PlacarPonto(75);
			// The credit lands while the font is enlarged. For example, score 100 plus compra 4000
			// gives 4100, which UserGUI shows on its next Update.
			PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + PlayerPrefs.GetInt("compra"));
			yield return new WaitForSeconds(0.025f);
			UserGUI.PlacarPonto(55);
			yield return new WaitForSeconds(0.0125f);
			UserGUI.PlacarPonto(45);
			yield return new WaitForSeconds(0.0125f);
			UserGUI.PlacarPonto(55);
			PlayerPrefs.SetInt ("compra", 0);
		}
	}
}
