/*
 * Wraps a food plant JSON node as the root for inherited lookups.
 */
using UnityEngine;
using LitJson;

public class FoodPlantJsonParserHelper : JsonParserHelper {

    public FoodPlantJsonParserHelper(JsonData dataToSearch) {
        this.dataToSearch = dataToSearch;
    }
}
