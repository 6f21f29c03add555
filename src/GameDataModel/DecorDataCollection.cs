/*
 * Serializable dictionary from integer keys to decor data, with a default constructor.
 */
using System;

namespace GameDataModel {
    [Serializable]
    public class DecorDataCollection : SerializableDictionary<int, DecorData> {

        public DecorDataCollection() : base() { }

    }
}
