/*
 * Animates the climb between the deck and the ship top. Open slides the pillar and rope over one
 * second. Going up, the finished tween closes the current panel through UIRoot and opens the
 * ship-top panel; going down, it only closes the panel. m_up and m_over let Close undo or finish
 * an animation interrupted midway.
 */
using UnityEngine;
using DG.Tweening;

public class Panel9_Up : PanelBase
{
    public RectTransform m_PillarTrans;
    public RectTransform m_RopeTrans;

    public PanelBase m_PanelShipUp;
    public PanelBase m_PanelMast;

    private bool m_over;
    private bool m_up;

    public void Open(bool IsUp)
    {
        m_up = IsUp;
        m_over = false;
        if (IsUp)
        {
            m_over = false;
            m_PillarTrans.DOAnchorPosY(-230, 1f);
            m_RopeTrans.DOAnchorPosY(-430, 1f).OnComplete(() =>
            {
                UIRoot.Instance.ClosePanel();
                m_PanelShipUp.Open();
                m_over = true;
            });
        }
        else
        {
            m_PillarTrans.DOAnchorPosY(230, 1f);
            m_RopeTrans.DOAnchorPosY(377, 1f).OnComplete(() =>
            {
                UIRoot.Instance.ClosePanel();
                m_over = true;
            });
        }
        // The panel is opened last so it is visible while the tweens started above play.
        base.Open();
    }

    public override void Close()
    {
        gameObject.SetActive(false);
        // m_over becomes true only after OnComplete has run, so this branch handles a close before
        // the animation ended.
        if (!m_over)
        {
            if (m_up)
            {
                // Rewinding returns a cut-short climb to its start pose.
                m_PillarTrans.DORewind();
                m_RopeTrans.DORewind();
            }
            else
            {
                m_PillarTrans.DOComplete();
                // The rope tween is killed and the rope is set by hand to the descent's end height
                // of 377.
                m_RopeTrans.DOKill();
                m_RopeTrans.anchoredPosition = new Vector2(m_RopeTrans.anchoredPosition.x, 377);
            }
        }
    }
}
