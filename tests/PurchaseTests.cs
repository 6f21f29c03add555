/*
 * Drives purchases through IapManager, the billing plugin and the local orders server, all
 * belonging to the single Game fixture that is shared by the whole collection. Because stock, the
 * server's request log and the consumed list carry over between tests, each test takes a snapshot
 * before acting and asserts differences from it. Item 26 is coins and item 27 is gems. Each test
 * waits on server requests or on consumption, then runs three more frames so that rewards and
 * drops settle.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IAP.IAPSystem.IAPBridge;
using IAP.IAPSystem.IAPBridge.NetworkBridge;
using IAP.IAPSystem.IAPManager;
using IAPSystem;
using IAPSystem.IapTypes;
using LitJson;
using UnityEngine;
using Xunit;
using Post = IAP.IAPSystem.IAPBridge.NetworkBridge.WebRequestPost;

[Collection("game")]
public class PurchaseTests
{
	private readonly Game game;

	public PurchaseTests(Game game)
	{
		this.game = game;
	}

	/// <summary>
	/// An item not yet in stock counts as 0.
	/// </summary>
	private static int Count(int itemId) => Stock.instance.items.GetValueOrDefault(itemId);

	/// <summary>
	/// Gives the request acts that come after the first count entries, that is, those made since a
	/// snapshot.
	/// </summary>
	private List<string> RequestsAfter(int count) => game.server.Requests().Skip(count).ToList();

	[Fact]
	public void StartLoadsTheConfigGetsTheStoreReadyAndSendsOrdersSavedEarlier()
	{
		// The config is loaded: storage entry 1 prices item 26 at "100".
		Assert.Equal("100", GameData.instance.jsonData["storage"]["1"]["price"]["26"].ToString());
		Assert.NotEmpty(IapManager.Instance.GetIapProducts());
		// Any initerror is ignored. The rest must be, in order, the saved order's checkorder, then
		// getorders and localserverconsume.
		Assert.Equal(new[] { "checkorder", "getorders", "localserverconsume" }, game.requestsAtStart.Where(act => act != "initerror"));
		Assert.Equal(100, game.coinsAtStart);
	}

	[Fact]
	public void AClickBeforeTheStoreIsReadyReportsTheErrorAndBuysNothing()
	{
		// The only error is the Coins3 click made in the Game constructor, and that pack is never
		// consumed.
		Assert.Equal(new[] { "IAP Click Error" }, game.server.Errors());
		Assert.DoesNotContain("3_coins", BillingPlugin.consumed);
	}

	[Fact]
	public void PaidPacksAreRewardedConsumedAndRecorded()
	{
		// Payment succeeds only while this flag is set. It is cleared in finally, so later tests
		// such as the unpaid one see failed payments.
		BillingPlugin.paysForTests = true;
		try
		{
			foreach (var bonusOn in new[] { true, false })
			{
				var (coins, requests, packs) = (Count(26), game.server.Requests().Count, SalesManager.Instance.coinPacksBought);
				IapManager.Instance.BuyIapWithReward(new IapShopItem { Type = IapCoinsTypes.Coins10, ActionId = "5", BonusLvlOn = bonusOn });
				// Waits for the three requests of one order, then runs three frames for the reward
				// to show.
				Game.RunUntil(() => game.server.Requests().Count == requests + 3);
				Game.RunFrames(3);

				Assert.Equal(new[] { "checkorder", "getorders", "localserverconsume" }, RequestsAfter(requests));
				// Coins10 gives 1000 coins, or 1200 with the bonus level on.
				Assert.Equal(coins + (bonusOn ? 1200 : 1000), Count(26));
				Assert.Contains(Engine.objects, o => o.name == "Drop26");
				Assert.Equal("1", PlayerPrefs.GetString("vip"));
				Assert.Equal("10_coins", BillingPlugin.consumed.Last());
				Assert.Equal(packs + 1, SalesManager.Instance.coinPacksBought);
				// Once the server has confirmed the order, the saved order list is empty.
				Assert.Equal("[]", PlayerPrefs.GetString("IapSaveData"));
			}
		}
		finally
		{
			BillingPlugin.paysForTests = false;
		}
	}

	[Fact]
	public void AnUnpaidPurchaseFailsIsConsumedAndGivesNothing()
	{
		var (gems, requests, consumed) = (Count(27), game.server.Requests().Count, BillingPlugin.consumed.Count);
		IapManager.Instance.BuyIapWithReward(new IapShopItem { Type = IapGemsTypes.Gems20, ActionId = "7" });
		// Without paysForTests the purchase fails, so the wait is for the plugin to consume
		// 20_gems instead.
		Game.RunUntil(() => BillingPlugin.consumed.Count == consumed + 1);
		Game.RunFrames(3);
		Assert.Equal("20_gems", BillingPlugin.consumed.Last());
		Assert.Equal(gems, Count(27));
		// A failed purchase sends nothing to the orders server.
		Assert.Empty(RequestsAfter(requests));
	}

	[Fact]
	public void AnOrdersPayloadCarriesItsProductsStorePrice()
	{
		var product = IapManager.Instance.GetIapProducts().Single(p => p.ProductId == "10_coins");
		var order = new IapOrderItem { OrderId = "GPA.price", ProductId = "10_coins", PurchaseToken = "token" };
		var request = NetworkBridgeHelper.GetLocalServerBuyRequestDic(order, new IapShopItem { Type = IapCoinsTypes.Coins10, ActionId = "5" }.CreateIapItem());
		// The data field is Base64 of UTF-8 JSON, and its DeveloperPayload is itself a JSON string
		// of OrderData.
		var data = JsonMapper.ToObject(Encoding.UTF8.GetString(System.Convert.FromBase64String(request["data"])));
		var payload = JsonMapper.ToObject<OrderData>(data["PurchaseData"]["DeveloperPayload"].ToString());
		Assert.Equal((product.PriceDoubleText, product.PriceCurrencyCode), (payload.cost, payload.currency));
	}

	[Fact]
	public void TheEditorGrantsAPackWithoutTheStore()
	{
		var (coins, items) = (Count(26), Count(101));
		// The editor path grants Actions5 with id "3" straight away: 300 coins and 2 of item 101.
		new IapController().BuyEditor(new IapShopItem { Type = IapActionsTypes.Actions5, ActionId = "3" }.CreateIapItem());
		Assert.Equal((coins + 300, items + 2), (Count(26), Count(101)));
		Assert.Equal("3", SalesManager.Instance.boughtActions.Last());
	}

	[Fact]
	public void SalesAndDropsFollowThePacksType()
	{
		SalesManagerBridge.IapBuyComplete(new IapShopItem { Type = IapActionsTypes.Actions5, ActionId = "A3" }.CreateIapItem());
		SalesManagerBridge.IapBuyComplete(new IapShopItem { Type = IapBigSalesTypes.BigSale10, ActionId = "B2" }.CreateIapItem());
		// Action and big-sale ids are recorded in lower case, "A3" as "a3".
		Assert.Equal("a3", SalesManager.Instance.boughtActions.Last());
		Assert.Equal("b2", SalesManager.Instance.boughtBigsales.Last());

		var drops = Engine.objects.Count(o => o.name == "Drop27");
		IapRewardViewBridge.ShowDropReward("20_gems");
		IapRewardViewBridge.ShowDropReward("10_bigsale");
		// This total is taken after both calls, so the +3 below counts only the net objects added
		// during the six frames.
		var objects = Engine.objects.Count;
		Game.RunFrames(6);
		Assert.Equal(drops + 4, Engine.objects.Count(o => o.name == "Drop27"));
		Assert.Equal(objects + 3, Engine.objects.Count);
	}

	[Fact]
	public void OrdersLeftUnsentGoOutAtTheNextStart()
	{
		var url = Post.serverUrl;
		var (gems, requests) = (Count(27), game.server.Requests().Count);
		// An unused free port makes the post fail, so the order is saved locally instead. The URL
		// is restored right after.
		Post.serverUrl = "http://127.0.0.1:" + Game.FreePort() + "/";
		var order = new IapOrderItem { OrderId = "GPA.unsent", ProductId = "20_gems", PurchaseToken = "token" };
		new IapController().OnBuyComplete(order, new IapShopItem { Type = IapGemsTypes.Gems20, ActionId = "7" }.CreateIapItem());
		Post.serverUrl = url;
		Assert.Single(new IapSaveController().GetDataList());

		// This is the same resend that runs at startup. It sends the saved order, grants 20 gems
		// and empties the save list.
		new IapController().TrySendRequestFromStartGame();
		Game.RunUntil(() => game.server.Requests().Count == requests + 3);
		Game.RunFrames(3);
		Assert.Equal(new[] { "checkorder", "getorders", "localserverconsume" }, RequestsAfter(requests));
		Assert.Equal(gems + 20, Count(27));
		Assert.Empty(new IapSaveController().GetDataList());
	}
}
