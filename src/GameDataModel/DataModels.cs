using System;
using System.Collections.Generic;

namespace GameDataModel {
    [Serializable]
    public class AnimalData { }

    [Serializable]
    public class CraftingData { }

    [Serializable]
    public class CollectionData { }

    [Serializable]
    public class DecorData { }

    [Serializable]
    public class FoodPlantData { }

    [Serializable]
    public class GoldenData { }

    public class Area {
        public int H;
        public int W;
    }

    /// <summary>
    /// Day -> item id -> count.
    /// </summary>
    [Serializable]
    public class DictInt_DictIntInt : SerializableDictionary<int, Dictionary<int, int>> { }
}
