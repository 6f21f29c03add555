// Stand-in for the store's native billing plugin, a billing service that is not rebuilt. Like a native plugin it
// answers by message to the "IapEventListener" object on a later frame, never inside the call. Every purchase is
// answered as failed, unpaid, unless a test's own call has set paysForTests.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public static class BillingPlugin
{
	public record Product(string ProductId, double PriceDoubleText, string PriceCurrencyCode);
	public record Order(string OrderId, string ProductId, string PurchaseToken);

	private const string Listener = "IapEventListener";

	private static readonly Product[] catalogue =
	{
		new Product("2_coins", 0.99, "USD"),
		new Product("10_coins", 4.99, "USD"),
		new Product("20_gems", 9.99, "USD"),
		new Product("5_actions", 2.99, "USD"),
		new Product("10_bigsale", 4.99, "USD"),
	};

	private static readonly List<Order> owned = new List<Order>();

	/// <summary>Only a test sets this; otherwise every purchase comes back unpaid.</summary>
	public static bool paysForTests;

	/// <summary>Every product id that the game consumed, in order.</summary>
	public static readonly List<string> consumed = new List<string>();

	public static void Init()
	{
		Debug.Log("BillingPlugin: init");
		Engine.UnitySendMessage(Listener, "OnBillingSupported", string.Empty);
	}

	/// <summary>The catalogue, and the purchases that are owned and not yet consumed.</summary>
	public static void QueryInventory()
	{
		var inventory = new Dictionary<string, object> { { "products", catalogue }, { "purchases", owned } };
		Engine.UnitySendMessage(Listener, "OnQueryInventorySucceeded", JsonSerializer.Serialize(inventory));
	}

	public static void Purchase(string productId)
	{
		if (!paysForTests)
		{
			Debug.Log("BillingPlugin: purchase " + productId + " failed, unpaid");
			Engine.UnitySendMessage(Listener, "OnPurchaseFailed", "unpaid");
			return;
		}
		var purchase = new Order("GPA." + Guid.NewGuid(), productId, Guid.NewGuid().ToString("N"));
		owned.Add(purchase);
		Debug.Log("BillingPlugin: purchase " + productId + " paid, order " + purchase.OrderId);
		Engine.UnitySendMessage(Listener, "OnPurchaseSucceeded", JsonSerializer.Serialize(purchase));
	}

	public static void Consume(string productId)
	{
		Debug.Log("BillingPlugin: consume " + productId);
		owned.RemoveAll(p => p.ProductId == productId);
		consumed.Add(productId);
	}
}
