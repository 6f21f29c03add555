/*
 * Wraps a lamp JSON node as the search root for inherited lookups.
 */
using GameDataModel;
using LitJson;
using UnityEngine;

public class LampJsonParserHelper : JsonParserHelper {

    public LampJsonParserHelper(JsonData dataToSearch) {
        this.dataToSearch = dataToSearch;
    }
}
