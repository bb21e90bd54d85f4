/*
 * Grid joystick puzzle: the handle is dragged along one axis at a time toward a neighbouring cell
 * of an m_RowCount by m_ColCount grid with m_OffsetDis spacing. On release it either springs back
 * or snaps into the neighbour and appends that cell's index to m_myKey. A match with m_CorrectKey
 * turns the light green, locks input and runs Success. Reaching the key's length without a match
 * blinks the light and calls Btn_Reset.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RockerBase : MonoBehaviour, IDragHandler, IEndDragHandler
{
    protected Image m_rockerImage;
    protected RectTransform m_trans;
    protected RectTransform m_parent;
    protected Camera m_camera;
    public Image m_TipLightImage;
    public Image m_ResetTrigger;
    public string m_CorrectKey;

    protected void Start()
    {
        m_rockerImage = GetComponent<Image>();
        m_trans = m_rockerImage.rectTransform;
        m_parent = m_trans.parent.transform as RectTransform;
        m_camera = UIRoot.Instance.m_Canvas.worldCamera;
        m_DefaultPos = m_trans.anchoredPosition;

        // The speed is one cell per second, and the dead zone is 15% of a cell, e.g. 15 units for
        // the default 100.
        m_MoveSpeed = m_OffsetDis;
        m_MinMoveDis = m_OffsetDis * 0.15f;

        Btn_Reset();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Raycasts stay off during the drag and come back only when the release tween finishes.
        m_rockerImage.raycastTarget = false;

        Vector2 direction = m_trans.anchoredPosition - m_RegionPos;
        float x = Mathf.Abs(direction.x);
        float y = Mathf.Abs(direction.y);
        float dragx = Mathf.Abs(eventData.delta.x);
        float dragy = Mathf.Abs(eventData.delta.y);

        Vector2 pos = m_trans.anchoredPosition;

        if (dragx > dragy)
        {
            // The drag is ignored while the handle sits farther off-centre on the other axis by
            // more than the dead zone, which prevents turning a corner mid-drag; otherwise the
            // other axis is pinned to the cell centre.
            if (y - x> m_MinMoveDis)return;

            pos.x += eventData.delta.x;
            pos.y = m_RegionPos.y;
            pos.x = Mathf.Clamp(pos.x, m_MinPos.x, m_MaxPos.x);
        }
        else
        {
            if (x - y > m_MinMoveDis)return;

            pos.y += eventData.delta.y;
            pos.x = m_RegionPos.x;
            pos.y = Mathf.Clamp(pos.y, m_MinPos.y, m_MaxPos.y);
        }
        m_trans.anchoredPosition = pos;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Vector2 direction = m_trans.anchoredPosition - m_RegionPos;
        float x = Mathf.Abs(direction.x);
        float y = Mathf.Abs(direction.y);

        if (x > y)
        {
            if (x < m_MinMoveDis)
            {
                // Below the dead zone the handle returns at the same speed, e.g. 10 units at speed
                // 100 takes 0.1 s, and the key check is skipped.
                m_trans.DOAnchorPos(m_RegionPos, x / m_MoveSpeed).OnComplete(() => m_rockerImage.raycastTarget = true);
                return;
            }
            if (direction.x > 0)
            {
                m_NowColIndex += 1;
                m_RegionPos.x += m_OffsetDis;
            }
            else
            {
                m_NowColIndex -= 1;
                m_RegionPos.x -= m_OffsetDis;
            }
            // The new cell's index is appended as decimal text; from row 1, column 1 with
            // m_RowCount 3, a move right gives column 2 and appends "5".
            m_myKey += (m_NowColIndex + m_NowRowIndex * m_RowCount);
            CalculateMinMax();

            // The duration covers only the remaining distance, e.g. released 60 units out with a
            // 100-unit cell, it takes 0.4 s.
            m_trans.DOAnchorPos(m_RegionPos, (m_OffsetDis - x) / m_MoveSpeed)
                .OnComplete(() => { if (!m_IsOver) m_rockerImage.raycastTarget = true; });
        }
        else
        {
            if (y < m_MinMoveDis)
            {
                m_trans.DOAnchorPos(m_RegionPos, y / m_MoveSpeed).OnComplete(() => m_rockerImage.raycastTarget = true);
                return;
            }
            if (direction.y > 0)
            {
                m_NowRowIndex -= 1;
                m_RegionPos.y += m_OffsetDis;
            }
            else
            {
                m_NowRowIndex += 1;
                m_RegionPos.y -= m_OffsetDis;
            }
            m_myKey += (m_NowColIndex + m_NowRowIndex * m_RowCount);
            CalculateMinMax();
            m_trans.DOAnchorPos(m_RegionPos, (m_OffsetDis - y) / m_MoveSpeed)
                .OnComplete(() => { if (!m_IsOver) m_rockerImage.raycastTarget = true; });
        }
        if (m_myKey.Equals(m_CorrectKey))
        {
            m_TipLightImage.color = Color.green;
            m_ResetTrigger.raycastTarget = false;
            m_IsOver = true;
            Success();
        }
        else if (m_myKey.Length >= m_CorrectKey.Length)
        {
            // The light tints toward transparent white for 0.1 s over four yoyo loops, while the
            // reset kills the snap tween and jumps the handle home at once.
            m_TipLightImage.DOBlendableColor(new Color(1f, 1f, 1f, 0), 0.1f).SetLoops(4, LoopType.Yoyo);
            Btn_Reset();
        }
    }

    public void Btn_Reset()
    {
        m_trans.DOKill();
        m_rockerImage.raycastTarget = true;
        m_NowRowIndex = m_DefaultRowIndex;
        m_NowColIndex = m_DefaultColIndex;
        m_trans.anchoredPosition = m_RegionPos = m_DefaultPos;
        m_myKey = string.Empty;
        CalculateMinMax();
    }

    public int m_RowCount = 3;
    public int m_ColCount = 3;
    public int m_OffsetDis = 100;
    public int m_DefaultRowIndex = 1;
    public int m_DefaultColIndex = 1;
    protected float m_MinMoveDis;
    protected int m_MoveSpeed;
    protected Vector2 m_DefaultPos;
    protected int m_NowRowIndex;
    protected int m_NowColIndex;
    protected Vector2 m_RegionPos;
    protected Vector2 m_MaxPos, m_MinPos;
    protected string m_myKey;
    protected bool m_IsOver;

    /// <summary>
    /// The bounds span the current cell plus one neighbour per side where one exists; UI y grows
    /// upward and row 0 is the top row, so moving up lowers the row index.
    /// </summary>
    public void CalculateMinMax()
    {
        m_MaxPos = m_MinPos = m_RegionPos;
        if (m_NowColIndex < m_ColCount - 1) m_MaxPos.x += m_OffsetDis;
        if (m_NowColIndex > 0) m_MinPos.x -= m_OffsetDis;
        if (m_NowRowIndex < m_RowCount - 1) m_MinPos.y -= m_OffsetDis;
        if (m_NowRowIndex > 0) m_MaxPos.y += m_OffsetDis;
    }

    public virtual void Success()
    {
    }
}
