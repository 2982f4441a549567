/*
 * Draws a pooled line along a path of nodes, then fades it out and returns it to the object pool.
 * Awake sets up the LineRenderer once to use a sprite shader, world coordinates and the "Tile"
 * sorting layer at order 1.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class VALVONIXDrawLine : VALVONIXObjectPool 
{
    [HideInInspector]public LineRenderer mLineRenderer;

    void Awake()
    {
        mLineRenderer = this.GetComponent<LineRenderer>();
        mLineRenderer.material = new Material(Shader.Find("Sprites/Default"));
        mLineRenderer.useWorldSpace = true;
        mLineRenderer.sortingLayerName = "Tile";
        mLineRenderer.sortingOrder = 1;
    }

    public void drawLine(List<VALVONIXNode> pathlist)
    {
        // The position count must be set before SetPosition, because indexes past the count are
        // out of range. An empty list draws nothing but still fades and goes back to the pool.
        mLineRenderer.numPositions = pathlist.Count;
        mLineRenderer.startColor = new Color(0.901f, 0.400f, 0.184f);
        mLineRenderer.endColor = new Color(0.901f, 0.400f, 0.184f);
        for (int i = 0; i < pathlist.Count; i++)
        {
            // Only x and y are kept, so every point is drawn at z = 0.
            Vector2 Pos = new Vector2(pathlist[i].mWorldPos.x, pathlist[i].mWorldPos.y);
            mLineRenderer.SetPosition(i, Pos);
        }

        Sequence sequence = DOTween.Sequence();
        sequence.SetDelay(0.15f);
        // After a 0.15 s hold, both ends fade from orange to transparent white over 0.3 s. The
        // line goes back to the pool only when the fade completes.
        sequence.Append(mLineRenderer.DOColor(new Color2(new Color(0.901f, 0.400f, 0.184f),new Color(0.901f, 0.4f, 0.184f))
                        ,new Color2(new Color(1f, 1f, 1, 0f),new Color(1f, 1f, 1f, 0f)),0.3f))
            .OnComplete(()=> {
            returnToPool();
        });
    }

}
