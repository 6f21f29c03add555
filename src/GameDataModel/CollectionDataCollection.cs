/*
 * Serializable dictionary from integer keys to collection data, with a default constructor.
 */
using System;

namespace GameDataModel {
    [Serializable]
    public class CollectionDataCollection : SerializableDictionary<int, CollectionData> {

        public CollectionDataCollection() : base() { }
    }
}
