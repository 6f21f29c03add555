using UnityEngine;

public class MaterialManager : MonoBehaviour
{
    public static MaterialManager instance;

    public Material fallingSpriteMaterial;

    void Awake()
    {
        instance = this;
        fallingSpriteMaterial = new Material();
    }
}
