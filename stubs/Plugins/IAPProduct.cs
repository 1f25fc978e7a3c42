// Stand-in for Prime31's IAPProduct: a store product's details.
namespace Prime31
{
	public class IAPProduct
	{
		public string productId;
		public string title;
		public string price;
	}
}
