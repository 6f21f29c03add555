/*
 * Wraps a golden JSON node as the search root for inherited lookups.
 */
using LitJson;
using UnityEngine;

public class GoldenJsonParserHelper : JsonParserHelper {

    public GoldenJsonParserHelper(JsonData dataToSearch) {
        this.dataToSearch = dataToSearch;
    }
}
