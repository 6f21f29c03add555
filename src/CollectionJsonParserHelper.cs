/*
 * Wraps a collection JSON node as the search root for inherited lookups.
 */
using GameDataModel;
using LitJson;
using UnityEngine;

public class CollectionJsonParserHelper : JsonParserHelper {

    public CollectionJsonParserHelper(JsonData dataToSearch) {
        this.dataToSearch = dataToSearch;
    }
}
