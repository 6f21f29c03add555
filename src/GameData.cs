using System;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The game's config, read from Data/GameConfig.json beside the game.
/// </summary>
public class GameData : MonoBehaviour
{
    public static GameData instance;

    public JsonData jsonData;

    void Awake()
    {
        instance = this;
        jsonData = JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "GameConfig.json")));
    }
}
