using UnityEngine;

public class SpriteManager : MonoBehaviour
{
    public static SpriteManager instance;

    /// <summary>
    /// The arrow's art is missing: a blank 64 x 64 placeholder stands in for it.
    /// </summary>
    public Sprite arrowSprite;

    void Awake()
    {
        instance = this;
        arrowSprite = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));
    }
}
