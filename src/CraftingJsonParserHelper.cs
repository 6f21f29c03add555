/*
 * Wraps a crafting JSON node as the search root for inherited lookups.
 */
using UnityEngine;
using LitJson;
using GameDataModel;

public class CraftingJsonParserHelper : JsonParserHelper {

    public CraftingJsonParserHelper(JsonData dataToSearch) {
        this.dataToSearch = dataToSearch;
    }
}
