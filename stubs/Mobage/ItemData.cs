// Stand-in for the Mobage SDK's premium-currency store item.
namespace Mobage
{
	public class ItemData
	{
		public string itemId;
		/// Amount of premium currency the item gives.
		public int price;
		/// Real-money price, e.g. 4.99, in originCurrencyLabel's currency.
		public float originPrice;
		public string originCurrencyLabel;
	}
}
