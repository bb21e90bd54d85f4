/*
 * Holds the round-table objects that Pop8_Puzzle and RouletteBox8 change, and gives the box tip to
 * the bag once the box is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel8_RoundTable : PanelBase
{
    public Image m_PuzzleImage;
    public Image m_BoxCloseImage;
    public Image m_BoxOpenImage;
    public Image m_BoxTipImage;
    public Image m_BoxTrigger;

    public Sprite m_BoxTipSprite;
    public Sprite m_BoxTipSpriteBig;

    public Mission8 m_Missoin;

    /// <summary>
    /// 获取小箱子上的提示
    /// </summary>
    public void Btn_GetBoxTip()
    {
        // Tip items take a second, larger sprite after the type.
        m_Missoin.m_Bag.GetItem(new ItemInfo("Tip", m_BoxTipSprite, ItemType.Tip, m_BoxTipSpriteBig));
        m_BoxTipImage.HideImage(false);
    }
}
