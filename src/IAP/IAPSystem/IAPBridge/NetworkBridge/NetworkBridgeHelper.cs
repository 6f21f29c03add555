/*
 * Builds the string-to-string request dictionaries for three calls to an "orders" controller:
 * checking a purchase, listing orders and consuming orders. Each dictionary carries "ctr", an
 * "act" action name and the device unique identifier as "uID". The check and consume calls also
 * serialize a payload object to JSON with Newtonsoft, pass it through
 * WebRequestPost.EncodeBaseString and store the result under "data". For a purchase check, the
 * developer payload is itself an OrderData serialized to JSON, so the outgoing JSON holds a second
 * JSON document as a string value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IAP.IAPSystem.IAPBridge;
using IAPSystem;
using CustomLogger;
using LitJson;
using Newtonsoft.Json;
using UnityEngine;

namespace IAP.IAPSystem.IAPBridge.NetworkBridge
{
    public class PurchaseData
    {
        public string ProductId;
        public string PurchaseToken;
        public string DeveloperPayload;
        public string OrderId;

        /// <summary>
        /// Reads all four fields by their capitalized keys, the same names Newtonsoft writes for
        /// this class, so JSON produced from a serialized PurchaseData can be read back.
        /// </summary>
        public PurchaseData(JsonData sourceData)
        {
            ProductId = sourceData["ProductId"].ToString();
            PurchaseToken = sourceData["PurchaseToken"].ToString();
            DeveloperPayload = sourceData["DeveloperPayload"].ToString();
            OrderId = sourceData["OrderId"].ToString();
        }

        /// <summary>
        /// Used by the object initializer in GetLocalServerBuyRequestDic.
        /// </summary>
        public PurchaseData()
        {
        }

        /// <summary>
        /// A null field adds no text, so it shows as an empty value after its label.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("ProductId: ");
            sb.Append(ProductId);
            sb.Append(" PurchaseToken: ");
            sb.Append(PurchaseToken);
            sb.Append(" DeveloperPayload: ");
            sb.Append(DeveloperPayload);
            sb.Append(" OrderId: ");
            sb.Append(OrderId);
            return sb.ToString();
        }
    }
    
    /// <summary>
    /// Wrapper whose only job is to nest the purchase under a "PurchaseData" key in the serialized
    /// JSON.
    /// </summary>
    public class RequestPurchaseData
    {
        public PurchaseData PurchaseData;

        public RequestPurchaseData()
        {
        }

        public override string ToString()
        {
            return "PurchaseData: " + PurchaseData;
        }
    }

    /// <summary>
    /// Copies the statistics fields of OrderData under capitalized names for the consume request;
    /// id and marketId are not copied.
    /// </summary>
    public class StatData
    {
        public string Pos;
        public string SubPos;
        public string Type;
        public double Cost;
        public string Currency;
        public int Bonus;

        public StatData(OrderData orderData)
        {
            Pos = orderData.pos;
            SubPos = orderData.subpos;
            Type = orderData.type;
            Cost = orderData.cost;
            Currency = orderData.currency;
            Bonus = orderData.bonus;
        }
    }
    
    public class ConsumeData
    {
        public string OrderId;
        public StatData StatisticsData;

        /// <summary>
        /// Only OrderId comes from the purchase; a null orderData or data throws
        /// NullReferenceException here.
        /// </summary>
        public ConsumeData(OrderData orderData, PurchaseData data)
        {
            OrderId = data.OrderId;
            StatisticsData = new StatData(orderData);
        }
    }

    public class ConsumeDataRequestData
    {
        public List<ConsumeData> ConsumeData;

        /// <summary>
        /// Wraps a single purchase in a one-element list, so the request has the same list shape as
        /// a batch.
        /// </summary>
        public ConsumeDataRequestData(OrderData orderData, PurchaseData data)
        {
            ConsumeData = new List<ConsumeData>();
            ConsumeData consumeData = new ConsumeData(orderData, data);
            ConsumeData.Add(consumeData);
        }

        /// <summary>
        /// ToList enumerates the sequence once and copies it, so later changes to the source do not
        /// reach the request; a null sequence throws ArgumentNullException.
        /// </summary>
        public ConsumeDataRequestData(IEnumerable<ConsumeData> orderDataList)
        {
            ConsumeData = orderDataList.ToList();
        }
    }
    
    public static class NetworkBridgeHelper
    {
        /// <summary>
        /// Turns the item's statistics into a JSON string that travels inside the purchase as an
        /// opaque text field.
        /// </summary>
        private static string GetDeveloperPayload(IapItem iapItem)
        {
            var orderData = new OrderData(iapItem);

            var payload = JsonConvert.SerializeObject(orderData);
            
            return payload;
        }

        /// <summary>
        /// The order item supplies id, product and token, while the IAP item only feeds the
        /// developer payload.
        /// </summary>
        public static Dictionary<string,string> GetLocalServerBuyRequestDic(IapOrderItem orderItem, IapItem iapItem)
        {
            var requestData = new RequestPurchaseData();

            var purchaseData = new PurchaseData
            {
                DeveloperPayload = GetDeveloperPayload(iapItem),
                OrderId = orderItem.OrderId,
                ProductId = orderItem.ProductId,
                PurchaseToken = orderItem.PurchaseToken
            };

            requestData.PurchaseData = purchaseData;

            var data = JsonConvert.SerializeObject(requestData);
            // Encoding runs on the complete JSON, so the "data" entry holds the whole wrapped
            // purchase.
            var encodedData = WebRequestPost.EncodeBaseString(data);

            var requestDic = new Dictionary<string, string>()
            {
                {"ctr", "orders"},
                {"act", "checkorder"},
                {"uID", SystemInfo.deviceUniqueIdentifier},
                {"data", encodedData}
            };

            return requestDic;
        }
        
        /// <summary>
        /// The device id is the only identifying value sent; there is no "data" entry.
        /// </summary>
        public static Dictionary<string,string> GetAllOrders()
        {
            var requestDic = new Dictionary<string, string>()
            {
                {"ctr", "orders"},
                {"act", "getorders"},
                {"uID", SystemInfo.deviceUniqueIdentifier}
            };

            return requestDic;
        }
        
        public static Dictionary<string,string> ConsumeOrders(IEnumerable<ConsumeData> orderDataList)
        {
            var requestData = new ConsumeDataRequestData(orderDataList);
            var json = JsonConvert.SerializeObject(requestData);
            // Logged before encoding, so the log shows readable JSON rather than the encoded form.
            DebugLogger.Log(null, "requestData: " + json, LogColor.Green, LogPriority.Low);
            var encodedData = WebRequestPost.EncodeBaseString(json);
            
            var requestDic = new Dictionary<string, string>()
            {
                {"ctr", "orders"},
                {"act", "localserverconsume"},
                {"uID", SystemInfo.deviceUniqueIdentifier},
                {"data", encodedData}
            };

            return requestDic;
        }
    }
}
