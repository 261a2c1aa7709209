// Stand-in for the Android in-app billing plug-in that ShopController calls (SA_Singleton, AndroidInAppPurchaseManager,
// BillingResult, GooglePurchaseTemplate, AndroidMessage). No store is reached: it keeps this run's products and
// purchases and answers on a later frame, as the real service does. Every purchase comes back unpaid, unless a test's
// own call sets payNextPurchase first.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new () {
	public static T Instance {
		get { return FindObjectOfType<T> () ?? new GameObject (typeof (T).Name).AddComponent<T> (); }
	}
}

public class GooglePurchaseTemplate {
	public string SKU;
	public string originalJson;
}

public class BillingResult {
	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;

	public BillingResult (int response, string message, string SKU = null) {
		this.response = response;
		this.message = message;
		if (SKU != null) purchase = new GooglePurchaseTemplate { SKU = SKU, originalJson = "{\"productId\":\"" + SKU + "\"}" };
	}

	public bool isSuccess { get { return response == 0; } }
}

public class AndroidMessage {
	public static void Create (string title, string message) {
		Debug.Log (title + ": " + message);
	}
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager> {
	public static event Action<BillingResult> ActionProductPurchased, ActionProductConsumed, ActionBillingSetupFinished, ActionRetrieveProducsFinished;

	public bool payNextPurchase;
	readonly List<string> products = new List<string> (), bought = new List<string> ();
	readonly List<Action> answers = new List<Action> ();

	void Awake () {
		// The listeners of an earlier run go with it.
		ActionProductPurchased = ActionProductConsumed = ActionBillingSetupFinished = ActionRetrieveProducsFinished = null;
	}

	void Update () {
		List<Action> due = new List<Action> (answers);
		answers.Clear ();
		foreach (Action answer in due) answer ();
	}

	public void AddProduct (string SKU) {
		products.Add (SKU);
	}

	public void LoadStore () {
		answers.Add (() => ActionBillingSetupFinished?.Invoke (new BillingResult (0, "Setup successful")));
	}

	public void RetrieveProducDetails () {
		answers.Add (() => ActionRetrieveProducsFinished?.Invoke (new BillingResult (0, products.Count + " products")));
	}

	public void Purchase (string SKU) {
		BillingResult result = payNextPurchase && products.Contains (SKU) ? new BillingResult (0, "Purchased", SKU) : new BillingResult (6, "Not paid");
		payNextPurchase = false;
		if (result.isSuccess) bought.Add (SKU);
		answers.Add (() => ActionProductPurchased?.Invoke (result));
	}

	public void Consume (string SKU) {
		BillingResult result = bought.Remove (SKU) ? new BillingResult (0, "Consumed", SKU) : new BillingResult (8, "Item not owned");
		answers.Add (() => ActionProductConsumed?.Invoke (result));
	}
}
