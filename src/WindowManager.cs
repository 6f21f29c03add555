using System.Collections.Generic;
using UnityEngine;

public class WindowManager : MonoBehaviour
{
    public static WindowManager instance;

    /// <summary>
    /// The action windows that are open now.
    /// </summary>
    public List<GameObject> actionWindows = new List<GameObject>();

    void Awake()
    {
        instance = this;
    }

    public void CloseActionWindows()
    {
        foreach (var window in actionWindows)
        {
            Destroy(window);
        }
        actionWindows.Clear();
    }
}
