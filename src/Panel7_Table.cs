/*
 * Drives the table view for Mission7: a selected key slides the drawer open and enables the book
 * and card, and the card and candle can then be taken into the bag. Pop7_CardTable also updates
 * its card and fire images, so the table mirrors that puzzle.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel7_Table : PanelBase
{
    public Image[] m_CardImages;
    public Image m_FireImage;
    public Image m_BookTrigger;
    public Image m_OpenTableTrigger;
    public Image m_KeyImage;
    public Image m_CardImage;
    public Image m_CandleImage;

    public Sprite m_CandleSprite;
    public Sprite m_CardSprite;

    public RectTransform m_TableTrans;

    public Mission7 m_Mission;

    /// <summary>
    /// 打开抽屉
    /// </summary>
    public void Btn_OpenTable()
    {
        if (m_Mission.m_Bag.IsSelect("Key"))
        {
            // This is the same shared flag as the cupboard: it passes false on the first key use
            // of the two and true afterwards.
            m_Mission.m_Bag.UseItem(m_Mission.m_UseKey);
            // The trigger is disabled at once so a second click cannot start the key animation
            // again.
            m_OpenTableTrigger.raycastTarget = false;
            m_KeyImage.ShowImage().OnComplete(() =>
            {
                // The book and card become clickable only after the key animation finishes, at the
                // same moment the half-second drawer slide starts.
                m_BookTrigger.raycastTarget = m_CardImage.raycastTarget = true;
                m_TableTrans.DOAnchorPos(new Vector2(-218f, -188), 0.5f);
            });
            m_Mission.m_UseKey = true;
        }
    }

    /// <summary>
    /// 获取卡片
    /// </summary>
    public void Btn_GetCard()
    {
        m_CardImage.HideImage(false);
        m_Mission.m_Bag.GetItem(new ItemInfo("Card3", m_CardSprite));
    }

    /// <summary>
    /// 获取蜡烛
    /// </summary>
    public void Btn_GetCandle()
    {
        m_CandleImage.HideImage(false);
        m_Mission.m_Bag.GetItem(new ItemInfo("Candle", m_CandleSprite));
        m_Mission.m_CandleImage.InVisiable();
    }
}
