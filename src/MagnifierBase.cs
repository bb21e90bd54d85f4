/*
 * A draggable magnifier lens: the drag limits are set from the size difference between a large
 * picture and its mask, and each drag moves the mask with the lens and moves the large picture in
 * the opposite direction, scaled by m_PixelRate.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MagnifierBase : DragBase
{
    public RectTransform m_MaskTrans;
    public RectTransform m_BigPicTrans;
    public Vector2 m_PixelRate;
    protected Vector2 m_MagnifierRegionPos;

    protected override void Start()
    {
        base.Start();
        m_MagnifierRegionPos = m_trans.anchoredPosition;
        // With a 1000x1000 big picture, a 200x200 mask and a rate of 2, the offset is 400 and the
        // limits become ±200 around the start position.
        Vector2 offset = (m_BigPicTrans.sizeDelta - m_MaskTrans.sizeDelta) * 0.5f;
        m_Max.x = m_MagnifierRegionPos.x + offset.x / m_PixelRate.x;
        m_Max.y = m_MagnifierRegionPos.y + offset.y / m_PixelRate.y;
        m_Min.x = m_MagnifierRegionPos.x - offset.x / m_PixelRate.x;
        m_Min.y = m_MagnifierRegionPos.y - offset.y / m_PixelRate.y;
    }

    public override void OnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);
        m_MaskTrans.anchoredPosition = m_trans.anchoredPosition;
        // The picture moves against the lens, scaled by the rate: a lens 50 units right of its
        // start with rate 2 shifts the picture to x = -100.
        Vector2 pos = new Vector2((m_MagnifierRegionPos.x - m_trans.anchoredPosition.x) * m_PixelRate.x, (m_MagnifierRegionPos.y - m_trans.anchoredPosition.y) * m_PixelRate.y);
        m_BigPicTrans.anchoredPosition = pos;
    }
}
