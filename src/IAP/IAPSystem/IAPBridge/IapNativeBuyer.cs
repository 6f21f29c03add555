using System;
using IAPSystem.IapTypes;

namespace IAP.IAPSystem.IAPBridge
{
	/// <summary>
	/// The game's side of the store's native billing plugin. The plugin answers by message to the
	/// IapEventListener object.
	/// </summary>
	public class IapNativeBuyer
	{
		private static readonly IapNativeBuyer instance = new IapNativeBuyer();
		private bool _ready;

		public event Action ReadyToBuyConsume;

		public static IapNativeBuyer Instance
		{
			get
			{
				return instance;
			}
		}

		public void Init()
		{
			BillingPlugin.Init();
		}

		/// <summary>
		/// Starts the plugin again unless it has reported ready.
		/// </summary>
		public void TryFullyInit()
		{
			if (!_ready)
			{
				Init();
			}
		}

		/// <summary>
		/// The plugin can bill: ready to buy and consume; the store's product list is asked for.
		/// </summary>
		public void OnBillingSupported()
		{
			_ready = true;
			ReadyToBuyConsume?.Invoke();
			BillingPlugin.QueryInventory();
		}

		public void Buy(IapType type)
		{
			BillingPlugin.Purchase(type.IapName);
		}

		public static void Consume(string productId)
		{
			BillingPlugin.Consume(productId);
		}
	}
}
