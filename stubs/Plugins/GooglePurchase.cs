// Stand-in for Prime31's GooglePurchase: a purchase on record.
namespace Prime31
{
	public class GooglePurchase
	{
		public enum GooglePurchaseState
		{
			Purchased
		}

		public string productId;
		public GooglePurchaseState purchaseState;
	}
}
