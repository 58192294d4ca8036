/*
 * Describes one purchase result: its product id and a call that completes it.
 */
namespace GoogleMobileAds.Api
{
	public interface IInAppPurchaseResult
	{
		void FinishPurchase();

		string ProductId { get; }
	}
}
