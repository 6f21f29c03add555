/*
 * Serializable dictionary from integer keys to food plant data, with a default constructor.
 */
using System;

namespace GameDataModel {
    [Serializable]
    public class FoodPlantDataCollection : SerializableDictionary<int, FoodPlantData> {

        public FoodPlantDataCollection() : base() { }
    }
}
