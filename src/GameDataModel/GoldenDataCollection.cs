/*
 * Serializable dictionary from integer keys to golden data, with a default constructor.
 */
using System;

namespace GameDataModel {
    [Serializable]
    public class GoldenDataCollection : SerializableDictionary<int, GoldenData> {

        public GoldenDataCollection() : base() { }
    }
}
