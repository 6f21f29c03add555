using UnityEngine;

/// <summary>
/// Sits on a unit's mark arrow and clears TipsController.HasArrow when the arrow is destroyed, so the next
/// unit can be marked.
/// </summary>
public class ArrowMissionHelp : MonoBehaviour
{
    void OnDestroy()
    {
        TipsController.instance.HasArrow = false;
    }
}
