/*
 * Wraps Android in-app billing through the AndroidInAppPurchaseManager singleton. Start registers
 * four product IDs, subscribes static handlers to the purchase, consume and billing-setup events,
 * then loads the store. Once billing connects, product details are requested, and a successful
 * reply marks the store initialized. A successful purchase credits the player through
 * BikeMenuUIController, with gold coins for the three packs or a full unlock for unlockall, then
 * shows a thank-you dialog; a failed one shows the response and message. All billing state and
 * handlers are static, so they are shared by every instance.
 */
using UnityEngine;

public class ShopController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		init ();
	}

	/// <summary>
	/// Only starts the purchase flow; the reward is granted later in OnProductPurchased, when the
	/// manager raises ActionProductPurchased.
	/// </summary>
	public void BuyGoldCoinInGooglePlay(string productID){
				SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase(productID);
		}

		//--------------------------------------
		//  INITIALIZATION
		//--------------------------------------
		static bool _isInitedStore = false;
		/// <summary>
		/// Products are registered and handlers subscribed before LoadStore, so OnBillingConnected
		/// is already listening when setup finishes.
		/// </summary>
		static public void init() {

		SA_Singleton<AndroidInAppPurchaseManager>.Instance.AddProduct("unlockall");
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.AddProduct("smallpack");
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.AddProduct("specialpack");
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.AddProduct("ultimatepack");
			
			AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;		
			AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;		
			AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
			
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.LoadStore();
			
		}


        /// <summary>
        /// Grants the same rewards as OnProductPurchased directly, without going through billing;
        /// an unrecognised SKU grants nothing.
        /// </summary>
        void TestPurchase(string SKU)
        {

            string SKUMessage = string.Empty;

            if (SKU == "smallpack")
            {
                SKUMessage = "250,000 Gold Coins";
                BikeMenuUIController.instance.BuyGoldCoins(250000);
            }
            else if (SKU == "specialpack")
            {
                SKUMessage = "1,400,000 Gold Coins";
                BikeMenuUIController.instance.BuyGoldCoins(1400000);
            }
            else if (SKU == "ultimatepack")
            {
                SKUMessage = "5,000,000 Gold Coins";
                BikeMenuUIController.instance.BuyGoldCoins(5000000);
            }
            else if (SKU == "unlockall")
            {
                SKUMessage = "Unlock All Bike and Stage";
                BikeMenuUIController.instance.UnlockAllBikeAndStage();
            }


        }

		static public bool isInited {
			get {
				return _isInitedStore;
			}
		}

		//--------------------------------------
		// PUBLIC METHODS
		//--------------------------------------

		static public void purchase(string SKU) {
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase(SKU);
		}

		/// <summary>
		/// The outcome arrives through OnProductConsumed.
		/// </summary>
		static public void consume(string SKU) {
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume(SKU);
		}



	

		//--------------------------------------
		// EVENTS
		//--------------------------------------
		static private void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {

        string SKUMessage = string.Empty;
        if (purchase.SKU == "smallpack")
        {
            SKUMessage = "250,000 Gold Coins";
        }
        else if (purchase.SKU == "specialpack")
        {
            SKUMessage = "1,400,000 Gold Coins";
        }
        else if (purchase.SKU == "ultimatepack")
        {
            SKUMessage = "5,000,000 Gold Coins";
        }
        else if(purchase.SKU == "unlockall"){
            SKUMessage = "Unlock All Bike and Stage";
        }

		AndroidMessage.Create("notify", "Thank you, " + SKUMessage + " Purchased.");
		}

		static private void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
		}

		static private void OnProductPurchased(BillingResult result) {
			if(result.isSuccess) {

                // Set to 1 for every successful purchase, whichever product was bought.
                PlayerPrefs.SetInt("removeads", 1);
					// Rewards per SKU: smallpack 250,000 coins, specialpack 1,400,000,
					// ultimatepack 5,000,000, unlockall unlocks every bike and stage.
					if (result.purchase.SKU == "smallpack")
					{
						BikeMenuUIController.instance.BuyGoldCoins(250000);
					}
					else if (result.purchase.SKU == "specialpack")
					{
						BikeMenuUIController.instance.BuyGoldCoins(1400000);
					}
					else if (result.purchase.SKU == "ultimatepack")
					{
						BikeMenuUIController.instance.BuyGoldCoins(5000000);
					}
					else if (result.purchase.SKU == "unlockall")
					{
						BikeMenuUIController.instance.UnlockAllBikeAndStage();
					}
				// The dialog is shown only after the reward has been applied.
				OnProcessingPurchasedProduct(result.purchase);
				
			
			} else {
				// Shows the billing response code followed by the manager's message.
				AndroidMessage.Create("Product Purchase Failed", result.response.ToString() + " " + result.message);
			} 
		}

		static private void OnProductConsumed(BillingResult result) {
			
			
			// On success shows the SKU and the raw purchase JSON; a failed consume is ignored.
			if(result.isSuccess) {
				AndroidMessage.Create("Product Consumed", result.purchase.SKU + "\n Full Response: " + result.purchase.originalJson);
				OnProcessingConsumeProduct(result.purchase);
			} else {
			} 
		}
		
		
		static private void OnBillingConnected(BillingResult result) {
			// Unsubscribes itself so only the first setup result is handled.
			AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
			
			if(result.isSuccess) {
				
				
				// Product details are requested only when the connection succeeded; the retrieval
				// handler then records the result.
				SA_Singleton<AndroidInAppPurchaseManager>.Instance.RetrieveProducDetails();
				AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetriveProductsFinised;
				
				
			}
			
			
			// Logged whether or not setup succeeded.
			Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
		}
		
		
		static private void OnRetriveProductsFinised(BillingResult result) {
			// Handles a single retrieval result, then stops listening.
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinised;
			
			
			
			if(result.isSuccess) {
				_isInitedStore = true;
			} else {
			}
			
			
			Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
		}
		
		
	

}
