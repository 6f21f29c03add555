/*
 * Collects an IAP item's statistics (category, placement ids, price, currency, bonus flag, store
 * name) in a flat object. Its lowercase field names become the JSON keys when the developer
 * payload is serialized. Price and currency come from the item's store product and keep their
 * defaults when that product is missing.
 */
using CustomLogger;
using IAPSystem;
using UnityEngine;

namespace IAP.IAPSystem.IAPBridge
{
    public class OrderData
    {
        public string type;
        public string pos;
        public string subpos;
        public string id;
        public int bonus;
        public string marketId;
        public double cost;
        public string currency;

        public OrderData()
        {
        }
        
        /// <summary>
        /// id is always empty here; bonus is a flag, 1 when the item has any Bonus object and 0
        /// when it is null.
        /// </summary>
        public OrderData(IapItem iapItem)
        {
            type = GetTypeOfIap(iapItem);
            pos = iapItem.ActionId;
            subpos = iapItem.ActionSubId;
            GetProductStoreInfo(iapItem);
            id = string.Empty;
            bonus = iapItem.Bonus == null ? 0 : 1;
            marketId = iapItem.CurType.IapName;
        }

        /// <summary>
        /// The log call comes before the null check, so missing store items are logged too; in that
        /// case cost stays 0 and currency null.
        /// </summary>
        private void GetProductStoreInfo(IapItem iapItem)
        {
            var productStoreItem = iapItem.GetProductStoreItem();

            DebugLogger.Log(this, "productStoreItem: " + productStoreItem, LogColor.Green, LogPriority.Low);

            if (productStoreItem == null)
            {
                return;
            }

            cost = productStoreItem.PriceDoubleText;
            currency = productStoreItem.PriceCurrencyCode;
        }

        /// <summary>
        /// Maps internal type names to reported ones, e.g. "Gems" becomes "Reals". Any unlisted
        /// name yields an empty string.
        /// </summary>
        public static string GetTypeOfIap(IapItem item)
        {
            var typeName = item.CurType.GetIapTypeName();
            string type = string.Empty;
            
            switch (typeName)
            {
                case "Coins":
                    type = "Coins";
                    break;
                case "Gems":
                    type = "Reals";
                    break;
                case "Actions":
                    type = "Promo";
                    break;
                case "BigSale":
                    type = "Bigsales";
                    break;
            }

            return type;
        }

        public override string ToString()
        {
            // Braces aside, this is not JSON: keys and values are unquoted.
            return "{id:" + id
                                + " marketId:" + marketId
                                + " type:" + type
                                + " pos:" + pos
                                + " subpos:" + subpos
                                + " bonus:" + bonus
                                + " cost:" + cost
                                + " currency:" + currency + "}";
        }
    }
}
