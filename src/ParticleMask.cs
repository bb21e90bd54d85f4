/*
 * A Mask that writes its world-space rectangle into its first child's Renderer material as _MinX,
 * _MinY, _MaxX and _MaxY, and rewrites them whenever the rect changes size.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParticleMask : Mask
{
    public Material m_material;

    protected override void Start()
    {
        base.Start();
        // Because this is sharedMaterial, every renderer using that material receives these
        // bounds.
        m_material = rectTransform.GetChild(0).GetComponent<Renderer>().sharedMaterial;
        Init();
    }

    void Init()
    {
        Vector3[] fourCornersArray = new Vector3[4];
        rectTransform.GetWorldCorners(fourCornersArray);
        // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so index 0 is the
        // minimum and index 2 the maximum.
        float minX = fourCornersArray[0].x;
        float minY = fourCornersArray[0].y;
        float maxX = fourCornersArray[2].x;
        float maxY = fourCornersArray[2].y;
        m_material.SetFloat("_MinX", minX);
        m_material.SetFloat("_MinY", minY);
        m_material.SetFloat("_MaxX", maxX);
        m_material.SetFloat("_MaxY", maxY);
    }

    protected override void OnRectTransformDimensionsChange()
    {
        base.OnRectTransformDimensionsChange();
        // Size changes can arrive before Start has fetched the material, so the null check skips
        // them.
        if (m_material != null) Init();
    }
}
