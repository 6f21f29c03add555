using System;
using IAPSystem;
using UnityEngine;

/// <summary>
/// The game's start, which the host puts in the scene: it creates the game's managers and the store's
/// purchases, and tells them when the player's stock has loaded.
/// </summary>
public class IapWorldLoader : MonoBehaviour
{
    public static event Action StockLoadFinish;

    void Awake()
    {
        gameObject.AddComponent<GameData>();
        gameObject.AddComponent<Stock>();
        gameObject.AddComponent<SaveManager>();
        gameObject.AddComponent<WindowManager>();
        gameObject.AddComponent<TipsController>();
        gameObject.AddComponent<MaterialManager>();
        gameObject.AddComponent<SpriteManager>();
        gameObject.AddComponent<Treasures>();
        IapManager.Instance.Init();
    }

    /// <summary>
    /// Stock loads in its Awake, so by Start it has loaded.
    /// </summary>
    void Start()
    {
        StockLoadFinish?.Invoke();
    }
}
