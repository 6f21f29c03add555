using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drops reward objects at a position, one a frame. Their art is missing, so they are blank objects named
/// "Drop" and the item id.
/// </summary>
public class Treasures : MonoBehaviour
{
    public static Treasures instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The bank's drop: bonusType objects of the reward type's item.
    /// </summary>
    public IEnumerator BankWindowDrop(int bonusType, int rewardType, Vector3 position)
    {
        for (int i = 0; i < bonusType; i++)
        {
            Drop(rewardType, position);
            yield return null;
        }
    }

    /// <summary>
    /// One object for each item of the reward.
    /// </summary>
    public IEnumerator InstantiateBonus(Dictionary<int, int> reward, Vector3 position, bool fromPurchase)
    {
        foreach (var item in reward)
        {
            Drop(item.Key, position);
            yield return null;
        }
    }

    private static void Drop(int itemId, Vector3 position)
    {
        new GameObject { name = "Drop" + itemId }.transform.position = position;
    }
}
