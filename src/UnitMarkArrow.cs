/*
 * Puts a short-lived, bouncing arrow sprite above a game object. It returns early when
 * TipsController already reports an arrow, and sets that flag once one is made. The arrow is
 * parented to the target, drawn high in the Cloud layer, punched by iTween and destroyed after
 * lifeTime seconds.
 */
using System.Collections;
using UnityEngine;

public class UnitMarkArrow
{
    public static void MarkWithArrow(GameObject markObject, float lifeTime = 5)
    {
        if(TipsController.instance.HasArrow == true)
        {
            return;
        }
        var renderer = markObject.GetComponent<SpriteRenderer>();

        // Uses the sprite's top edge when a SpriteRenderer exists, otherwise the object's own y
        // position.
        var unitY = (renderer != null) ? renderer.sprite.bounds.max.y : markObject.transform.position.y;

        var arrowMarkObject = new GameObject
        {
            name = "MarkArrow"
        };
        var arrowRenderer = arrowMarkObject.AddComponent<SpriteRenderer>();
        arrowRenderer.material = MaterialManager.instance.fallingSpriteMaterial;
        arrowRenderer.sortingLayerName = "Cloud";
        arrowRenderer.sortingOrder = 33000;
        arrowRenderer.sprite = SpriteManager.instance.arrowSprite;

        // Half the texture's pixel height at 0.01 units per pixel, so a 64-pixel texture lifts the
        // arrow 0.32.
        var arrowHeight = arrowRenderer.sprite.textureRect.height / 2 * 0.01f;

        arrowMarkObject.transform.parent = markObject.transform;
        arrowMarkObject.transform.eulerAngles = new Vector3(-20, 0, 90);
        arrowMarkObject.transform.localPosition = new Vector3(0, unitY + arrowHeight, 0);

        PunchPosition(arrowMarkObject);
        GameObject.Destroy(arrowMarkObject, lifeTime);

        arrowMarkObject.AddComponent<ArrowMissionHelp>();
        TipsController.instance.HasArrow = true;
    }

    public static void PunchPosition(GameObject punchObject)
    {
        // A 1-unit punch on x that repeats every 2.5 seconds until the arrow is destroyed.
        var hash = new Hashtable
        {
            {"x", 1},
            {"looptype", iTween.LoopType.loop},
            {"time", 2.5f}
        };
        iTween.PunchPosition(punchObject, hash);
    }
}
