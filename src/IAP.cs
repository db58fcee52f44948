/*
 * Runs Google Play billing through the Android native plugin. purchase registers the product,
 * hooks the result events, connects and requests the purchase. Results arrive through static
 * callbacks. A successful removeads purchase is saved in PlayerPrefs and ManaGer.Getobjectads is
 * called; the other SKU only logs.
 */
using UnityEngine;
using UnityEngine.UI;
using SA.Common.Models;

public class IAP : MonoBehaviour {
	public const string COINS_ITEM = "00";
	public const string COINS_BOOST = "removeads";
	public static Text Gett;
	bool _isInited = false;

	/// <summary>
	/// Each call adds the purchase and consume handlers again. Only OnBillingConnected removes
	/// itself after it fires.
	/// </summary>
	public  void purchase(string SKU)
	{
		
		AndroidNativeSettings.Instance.base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";
	
		//here we are add all consumables to products list
		AndroidInAppPurchaseManager.Client.AddProduct (COINS_ITEM);

		GoogleProductTemplate n_item = new GoogleProductTemplate();
		n_item.SKU = COINS_ITEM;
		AndroidInAppPurchaseManager.Client.AddProduct(n_item);

		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
		AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;

		AndroidInAppPurchaseManager.Client.Connect();
		AndroidInAppPurchaseManager.Client.Purchase(SKU);

	}

	void Start ()
	{
		
	}

	/// <summary>
	/// Unsubscribes first, so each subscription handles a single setup result.
	/// </summary>
	private static void OnBillingConnected(BillingResult result) {
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		
		if(result.IsSuccess) {
			//Our BP is connected
		}
		Debug.Log("Connection Responce: " + result.Response.ToString() + " " + result.Message);
	}

	private static void OnRetrieveProductsFinised(BillingResult result) {
		
		if(result.IsSuccess) {
			foreach(GoogleProductTemplate tpl in AndroidInAppPurchaseManager.Client.Inventory.Products) {
				Debug.Log(tpl.Title);
				Debug.Log(tpl.OriginalJson);
			}
		}

		Debug.Log("Connection Response: " + result.Response.ToString() + " " + result.Message);
	}


	/// <summary>
	/// Only a successful result reaches the SKU switch; failures are just logged with their
	/// response code and message.
	/// </summary>
	private static void OnProductPurchased(BillingResult result) {
		
		if(result.IsSuccess) {
			OnProcessingPurchasedProduct(result.Purchase);
		}

		Debug.Log("Purchased Responce: " + result.Response.ToString() + " " + result.Message);
	}

	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
		//you can use this information to decide what to do fter purchase is completed
		switch(purchase.SKU) {
		case COINS_ITEM:
                Debug.Log("kk duoc");
                    break;
		case COINS_BOOST:
			Debug.Log ("duoc");
			PlayerPrefs.SetInt (COINS_BOOST, 1);
			PlayerPrefs.Save ();
			ManaGer.Instance.Getobjectads ();
			break;
		}
	}
	private static void cmm(){
	}

	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
		
		switch(purchase.SKU) {
		case COINS_ITEM:
			break;
		}
	}

	/// <summary>
	/// Successful consumes go to OnProcessingConsumeProduct, which takes no action for either SKU.
	/// </summary>
	private static void OnProductConsumed(BillingResult result) {
		if(result.IsSuccess) {
			OnProcessingConsumeProduct(result.Purchase);
		}
		
		Debug.Log ("Cousume Responce: " + result.Response.ToString () + " " + result.Message);
	}
}
