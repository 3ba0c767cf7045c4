// Stand-in for the app store's billing, which can't be had here. It answers unpaid; only a test's own call
// sets paid, and then it answers as the store would.
public class OpenIABTest
{
	public static OpenIABTest instance = new OpenIABTest ();
	internal bool paid;

	public void PurchaseProduct (string productIdentifier)
	{
		if (paid) {
			InAppController.instance.OnPurchaseSuccessful (productIdentifier, string.Empty, 1);
		} else {
			InAppController.instance.OnPurchaseFailed ("unpaid");
		}
	}
}
