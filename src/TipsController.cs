using UnityEngine;

public class TipsController : MonoBehaviour
{
    public static TipsController instance;

    /// <summary>
    /// Set while a unit's mark arrow is on screen.
    /// </summary>
    public bool HasArrow;

    void Awake()
    {
        instance = this;
    }
}
