using Newtonsoft.Json;
using UnityEngine;

public class SaveManager : MonoBehaviour
{
    public static SaveManager instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Writes the player's stock to the saved user data.
    /// </summary>
    public void SaveUserData(bool forced)
    {
        PlayerPrefs.SetString("stock", JsonConvert.SerializeObject(Stock.instance.items));
        PlayerPrefs.Save();
    }
}
