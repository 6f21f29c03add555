using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The player's stock, item id -> count, loaded from the saved user data.
/// </summary>
public class Stock : MonoBehaviour
{
    public static Stock instance;

    public Dictionary<int, int> items;

    void Awake()
    {
        instance = this;
        items = JsonConvert.DeserializeObject<Dictionary<int, int>>(PlayerPrefs.GetString("stock", "{}"));
    }

    public void AddAll(Dictionary<int, int> counts)
    {
        foreach (var count in counts)
        {
            items.TryGetValue(count.Key, out var have);
            items[count.Key] = have + count.Value;
        }
    }
}
