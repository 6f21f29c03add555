using Newtonsoft.Json;
using UnityEngine;

namespace SaveManagerNamespace
{
    public enum PrefsTypes
    {
        vip
    }

    public static class PrefsManager
    {
        /// <summary>
        /// Saves the value as JSON under the type's name.
        /// </summary>
        public static void SetObj(PrefsTypes type, object value)
        {
            PlayerPrefs.SetString(type.ToString(), JsonConvert.SerializeObject(value));
            PlayerPrefs.Save();
        }
    }
}
