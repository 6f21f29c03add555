/*
 * Walks a LitJson tree along a slash-separated path. GetSeparatedString splits the path into
 * segments, and GetTokenData steps through them, treating each segment as an integer index on
 * array nodes and as a key on other nodes, returning null once a key is absent.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace IAPSystem.UnitTest
{
    public class App : MonoBehaviour
    {
        public static JsonData GetTokenData(JsonData parent, string path)
        {
            var separated = GetSeparatedString(path);
            JsonData data = parent;
            foreach (string s in separated)
            {
                if (data.IsArray)
                {
                    // A non-numeric segment on an array node makes int.Parse throw instead of
                    // returning null.
                    int index = int.Parse(s);
                    data = data[index];
                    continue;
                }

                if (!data.Keys.Contains(s))
                {
                    data = null;
                    break;
                }
                data = data[s];
            }

            return data;
        }
        
        /// <summary>
        /// Empty segments are kept: "a/b/0" gives ["a","b","0"], "a//b" gives ["a","","b"], and ""
        /// gives [""].
        /// </summary>
        private static IEnumerable<string> GetSeparatedString(string sourceData)
        {
            var startIndex = -1;
            var keyList = new List<string>();
            do
            {
                int newStartIndex = startIndex + 1;
                startIndex = sourceData.IndexOf("/", newStartIndex, System.StringComparison.Ordinal);
                int endIndex = startIndex == -1 ? sourceData.Length : startIndex;
                int substringLength = endIndex - newStartIndex;
                var key = sourceData.Substring(newStartIndex, substringLength);
                keyList.Add(key);
            }
            while (startIndex != -1);
            return keyList;
        }
    }
}
