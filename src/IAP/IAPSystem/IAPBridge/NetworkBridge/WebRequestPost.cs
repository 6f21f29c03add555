using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using CustomLogger;
using UnityEngine;
using WebRequestPost;

namespace WebRequestPost
{
	public class WebRequestCallBackResult
	{
		/// <summary>
		/// The id that the send returned.
		/// </summary>
		public int Id;
		public string Text;
	}
}

namespace IAP.IAPSystem.IAPBridge.NetworkBridge
{
	/// <summary>
	/// Posts a form to the game's server and hands the reply back on the main loop, on a later frame.
	/// </summary>
	public class WebRequestPost : MonoBehaviour
	{
		/// <summary>
		/// The game server's address, from the setting GAME_SERVER_URL.
		/// </summary>
		public static string serverUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL");

		private static readonly HttpClient client = new HttpClient();
		private static WebRequestPost instance;
		private static int lastId;

		public static string EncodeBaseString(string data)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(data));
		}

		/// <summary>
		/// Returns the request's id; the callback gets the reply only when the server answers it.
		/// </summary>
		public static int Send(Dictionary<string, string> form, Action<WebRequestCallBackResult> callback)
		{
			if (instance == null)
			{
				instance = new GameObject { name = "WebRequestPost" }.AddComponent<WebRequestPost>();
			}
			var result = new WebRequestCallBackResult { Id = ++lastId };
			var url = serverUrl;
			var request = Task.Run(async () =>
			{
				var response = await client.PostAsync(url, new FormUrlEncodedContent(form));
				return await response.EnsureSuccessStatusCode().Content.ReadAsStringAsync();
			});
			instance.StartCoroutine(instance.WaitForReply(request, result, callback));
			return result.Id;
		}

		private IEnumerator WaitForReply(Task<string> request, WebRequestCallBackResult result, Action<WebRequestCallBackResult> callback)
		{
			do
			{
				yield return null;
			}
			while (!request.IsCompleted);

			if (request.IsFaulted)
			{
				DebugLogger.Log(this, "request " + result.Id + " failed: " + request.Exception.GetBaseException().Message);
				yield break;
			}
			result.Text = request.Result;
			callback?.Invoke(result);
		}
	}
}
