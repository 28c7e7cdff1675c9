using Soomla;

namespace Soomla.Example
{
	/// <summary>
	/// Asset set: one currency and five market-bought packs, with no goods, categories or
	/// non-consumable items.
	/// </summary>
	public class SoomlaStore: IStoreAssets 
	{

		/// <summary>
		/// Item ID "0" is the currency ID named by all five packs, so changing it means changing
		/// each pack.
		/// </summary>
		public static VirtualCurrency goldenballs_currency = new VirtualCurrency (
				"goldenballs_currency",																	// Name
				string.Empty,																		// Description
				"0"																				// Item ID
		);
	
		/** Virtual Currency Packs **/
	
		public static VirtualCurrencyPack pacote1 = new VirtualCurrencyPack (
				"4,000 Golden Balls",															// Name
				"4,000 Golden Balls to unlock extras",											// Description
				"4k_goldenballs",															// Item ID
				4000,																				// Number of currencies in the pack
				"0",																			// ID of the currency associated with this pack
				new PurchaseWithMarket (
						"com.zenlavex.footballkidsdoctor.pacote1",											// Product ID
						0.99																// Price
				)
		);
	
		/// <summary>
		/// Packs differ only in amount, item ID, product ID and price. The product ID has to match
		/// the one registered in the app store.
		/// </summary>
		public static VirtualCurrencyPack pacote2 = new VirtualCurrencyPack (
				"10,000 Golden Balls",															// Name
				"10,000 Golden Balls to unlock extras",											// Description
				"10k_goldenballs",															// Item ID
				10000,																				// Number of currencies in the pack
				"0",																			// ID of the currency associated with this pack
				new PurchaseWithMarket (
						"com.zenlavex.footballkidsdoctor.pacote2",											// Product ID
						1.99																// Price
				)
		);

		public static VirtualCurrencyPack pacote3 = new VirtualCurrencyPack (
				"25,000 Golden Balls",															// Name
				"25,000 Golden Balls to unlock extras",											// Description
				"25k_goldenballs",															// Item ID
				25000,																				// Number of currencies in the pack
				"0",																			// ID of the currency associated with this pack
				new PurchaseWithMarket (
						"com.zenlavex.footballkidsdoctor.pacote3",											// Product ID
						3.99																// Price
				)
		);

		public static VirtualCurrencyPack pacote4 = new VirtualCurrencyPack (
				"60,000 Golden Balls",															// Name
				"60,000 Golden Balls to unlock extras",											// Description
				"60k_goldenballs",															// Item ID
				60000,																				// Number of currencies in the pack
				"0",																			// ID of the currency associated with this pack
				new PurchaseWithMarket (
						"com.zenlavex.footballkidsdoctor.pacote4",											// Product ID
						7.99																// Price
				)
		);

		public static VirtualCurrencyPack pacote5 = new VirtualCurrencyPack (
				"100,000 Golden Balls",															// Name
				"100,000 Golden Balls to unlock extras",											// Description
				"100k_goldenballs",															// Item ID
				100000,																				// Number of currencies in the pack
				"0",																			// ID of the currency associated with this pack
				new PurchaseWithMarket (
						"com.zenlavex.footballkidsdoctor.pacote5",											// Product ID
						9.99																// Price
				)
		);

		public int GetVersion() {
			return 0;
		}

		/// <summary>
		/// The only currency, and the one every pack's "0" refers to.
		/// </summary>
		public VirtualCurrency[] GetCurrencies() {
			return new VirtualCurrency[]{goldenballs_currency};
		}
		
		public VirtualGood[] GetGoods() {
			return new VirtualGood[]{};
		}
		
		/// <summary>
		/// Listed smallest to largest: 4,000 for 0.99 up to 100,000 for 9.99.
		/// </summary>
		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[]{pacote1, pacote2, pacote3, pacote4, pacote5};
		}
		
		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[]{};
		}

		public NonConsumableItem[] GetNonConsumableItems() {
			return new NonConsumableItem[]{};
		}
	}
}
