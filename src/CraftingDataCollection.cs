/*
 * Serializable dictionary from integer keys to crafting data, with a default constructor.
 */
using System;

[Serializable]
public class CraftingDataCollection : SerializableDictionary<int, GameDataModel.CraftingData> {

    public CraftingDataCollection() : base() { }

}
