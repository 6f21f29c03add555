/*
 * Holds a web request id alongside a string-to-string request dictionary.
 */
using System.Collections.Generic;

namespace IAPSystem
{
    public class NetworkBuyRequestDic
    {
        public int WebRequestId;
        public Dictionary<string, string> RequestData;
    }
}
