// Stand-in for the game's orders server, which is not rebuilt: it answers the form posts that the game sends.
// checkorder keeps the purchase for that uID, getorders answers the kept orders not yet consumed,
// localserverconsume marks orders consumed, initerror keeps the error report. Listens on 127.0.0.1 at a given port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Web;

public class OrdersServer
{
	private readonly HttpListener listener = new HttpListener();
	private readonly Dictionary<string, Dictionary<string, JsonNode>> orders = new Dictionary<string, Dictionary<string, JsonNode>>();
	private readonly HashSet<string> consumed = new HashSet<string>();
	private readonly List<string> requests = new List<string>();
	private readonly List<string> errors = new List<string>();

	public static void Main(string[] args)
	{
		new OrdersServer(int.Parse(args[0]));
		Console.WriteLine("Orders server stand-in on http://127.0.0.1:" + args[0] + "/");
		Thread.Sleep(Timeout.Infinite);
	}

	public OrdersServer(int port)
	{
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		new Thread(() => { while (true) Answer(listener.GetContext()); }) { IsBackground = true }.Start();
	}

	/// <summary>The "act" of every request so far, in order.</summary>
	public List<string> Requests() { lock (requests) return requests.ToList(); }

	public List<string> Errors() { lock (requests) return errors.ToList(); }

	private void Answer(HttpListenerContext context)
	{
		var form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
		var uid = form["uID"];
		var data = form["data"] == null ? null : Encoding.UTF8.GetString(Convert.FromBase64String(form["data"]));
		JsonNode result = "ok";
		lock (requests)
		{
			requests.Add(form["act"]);
			if (!orders.ContainsKey(uid))
				orders[uid] = new Dictionary<string, JsonNode>();
			switch (form["act"])
			{
				case "checkorder":
					var purchase = JsonNode.Parse(data)["PurchaseData"];
					orders[uid][(string)purchase["OrderId"]] = purchase;
					break;
				case "getorders":
					var kept = new JsonObject();
					foreach (var order in orders[uid].Where(o => !consumed.Contains(o.Key)))
						kept[order.Key] = order.Value.DeepClone();
					result = kept;
					break;
				case "localserverconsume":
					foreach (var consume in JsonNode.Parse(data)["ConsumeData"].AsArray())
						consumed.Add((string)consume["OrderId"]);
					break;
				case "initerror":
					errors.Add(data);
					break;
			}
		}
		var reply = Encoding.UTF8.GetBytes(new JsonObject { ["data"] = new JsonObject { ["result"] = result } }.ToJsonString());
		context.Response.ContentType = "application/json";
		context.Response.OutputStream.Write(reply);
		context.Response.Close();
	}
}
