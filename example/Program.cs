// The example host does the engine's part and no more: it loads the scene as the engine would (a main camera and
// the game's start object), runs frames, and hands each typed line "buy NAME [ID] [SUBID]" to the shop's buy call,
// as a click on that pack would. "quit" ends it. The game's log goes to the console.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using IAPSystem;
using IAPSystem.IapTypes;
using UnityEngine;

var lines = new BlockingCollection<string>();
new Thread(() =>
{
	for (var line = Console.ReadLine(); line != null; line = Console.ReadLine())
		lines.Add(line);
	lines.Add("quit");
}) { IsBackground = true }.Start();

new GameObject { name = "Main Camera" }.AddComponent<Camera>();
new GameObject { name = "IapWorldLoader" }.AddComponent<IapWorldLoader>();
var packs = new[] { typeof(IapCoinsTypes), typeof(IapGemsTypes), typeof(IapActionsTypes), typeof(IapBigSalesTypes) }
	.SelectMany(type => type.GetFields()).ToList();

while (true)
{
	Engine.Frame();
	Thread.Sleep(16);
	if (!lines.TryTake(out var typed))
		continue;
	var words = typed.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.SequenceEqual(new[] { "quit" }))
		break;
	var pack = words.Length > 1 && words[0] == "buy" ? packs.Find(field => field.Name == words[1]) : null;
	if (pack == null)
	{
		Console.WriteLine("Can't read \"" + typed + "\": type buy NAME [ID] [SUBID], NAME such as Coins10, or quit");
		continue;
	}
	IapManager.Instance.BuyIapWithReward(new IapShopItem
	{
		Type = (IapType)pack.GetValue(null),
		ActionId = words.ElementAtOrDefault(2),
		ActionSubId = words.ElementAtOrDefault(3) ?? string.Empty
	});
}
