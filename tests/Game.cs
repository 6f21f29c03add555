using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using IAP.IAPSystem.IAPBridge;
using IAP.IAPSystem.IAPBridge.NetworkBridge;
using IAP.IAPSystem.IAPManager;
using IAPSystem;
using IAPSystem.IapTypes;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;
using Post = IAP.IAPSystem.IAPBridge.NetworkBridge.WebRequestPost;

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<Game>
{
}

/// <summary>
/// The game, started as the host starts it, with the orders server stand-in on a free loopback port, an order
/// saved by an earlier run, and a click on a pack before the store was ready.
/// </summary>
public class Game
{
	public readonly OrdersServer server;
	public readonly List<string> requestsAtStart;
	public readonly int coinsAtStart;

	public Game()
	{
		var port = FreePort();
		server = new OrdersServer(port);
		Post.serverUrl = "http://127.0.0.1:" + port + "/";
		new IapSaveController().AddSaveData(EarlierOrder());
		new GameObject { name = "Main Camera" }.AddComponent<Camera>();
		new GameObject { name = "IapWorldLoader" }.AddComponent<IapWorldLoader>();
		IapManager.Instance.BuyIapWithReward(new IapShopItem { Type = IapCoinsTypes.Coins3, ActionId = "1" });
		RunUntil(() => server.Requests().Contains("localserverconsume") && server.Errors().Any());
		requestsAtStart = server.Requests();
		coinsAtStart = Stock.instance.items[26];
	}

	public static int FreePort()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		var port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>The checkorder request of a 2_coins pack with sale id 1, as the game saves it.</summary>
	private static Dictionary<string, string> EarlierOrder()
	{
		var order = new OrderData { type = "Coins", pos = "1", subpos = "", marketId = "2_coins" };
		var purchase = new PurchaseData { OrderId = "GPA.earlier", ProductId = "2_coins", PurchaseToken = "token", DeveloperPayload = JsonConvert.SerializeObject(order) };
		var data = JsonConvert.SerializeObject(new RequestPurchaseData { PurchaseData = purchase });
		return new Dictionary<string, string>
		{
			{ "ctr", "orders" }, { "act", "checkorder" }, { "uID", SystemInfo.deviceUniqueIdentifier }, { "data", Post.EncodeBaseString(data) }
		};
	}

	/// <summary>Runs frames until done, for at most ten seconds.</summary>
	public static void RunUntil(Func<bool> done)
	{
		var watch = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "timed out");
			Engine.Frame();
			Thread.Sleep(1);
		}
	}

	public static void RunFrames(int count)
	{
		for (var i = 0; i < count; i++)
			Engine.Frame();
	}
}
