/*
 * Runs the cupboard view for Mission7: a selected key opens it, a ship-swap puzzle removes an
 * obstacle, and a card can then be taken. Ship clicks come in pairs: the first marks a slot, the
 * second swaps sprites and digits between the two slots and checks the digit string against the
 * answer. m_UseKey is shared with Panel7_Table, so whichever piece of furniture is opened first
 * decides the flag passed to UseItem.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel7_Cupboard : PanelBase
{
    public Image[] m_ShipImages;
    public Image m_CloseImage;
    public Image m_KeyImage;
    public Image m_ObstacleImage;
    public Image m_CardImage;

    public Sprite m_CardSprite;

    public Mission7 m_Mission;

    /// <summary>
    /// The answer is three 0s, then three 1s, then four 2s. m_myKey holds the same digits
    /// scrambled, one per ship image, so both arrays need ten entries.
    /// </summary>
    private string m_key = "0001112222";
    private int[] m_myKey = { 2, 1, 0, 1, 0, 2, 2, 0, 2, 1 };
    private int m_selectShip = -1;

    /// <summary>
    /// 开柜子
    /// </summary>
    public void Btn_OpenCupboard()
    {
        if (m_Mission.m_Bag.IsSelect("Key"))
        {
            m_Mission.m_Bag.UseItem(m_Mission.m_UseKey);
            m_KeyImage.ShowImage().OnComplete(() =>
            {
                m_KeyImage.HideImage();
                m_CloseImage.HideImage(false);
            });
            m_Mission.m_CupboardOpenImage.Visiable();
            m_Mission.m_UseKey = true;
        }
    }

    /// <summary>
    /// 交换船
    /// </summary>
    public void Btn_ExchangeShip(int index)
    {
        // -1 means no ship is waiting; a first click only stores the ship and greys it.
        if (m_selectShip == -1)
        {
            m_selectShip = index;
            m_ShipImages[index].color = Color.grey;
        }
        else
        {
            Sprite temSpr = m_ShipImages[m_selectShip].sprite;
            m_ShipImages[m_selectShip].sprite = m_ShipImages[index].sprite;
            m_ShipImages[index].sprite = temSpr;
            // Only the first ship was greyed, so only it is reset. Clicking the same ship twice
            // swaps it with itself and just clears the mark.
            m_ShipImages[m_selectShip].color = Color.white;
            int temInt = m_myKey[m_selectShip];
            m_myKey[m_selectShip] = m_myKey[index];
            m_myKey[index] = temInt;
            m_selectShip = -1;
            string tem = string.Empty;
            // Digits are joined in slot order. For example, swapping slots 0 and 2 of the start
            // array gives "0121022021".
            for (int i = 0; i < m_myKey.Length; i++) tem += m_myKey[i];
            if (tem.Equals(m_key))
            {
                // Once solved, ship clicks are switched off so the order can no longer change.
                for (int j = 0; j < m_ShipImages.Length; j++) m_ShipImages[j].raycastTarget = false;
                m_ObstacleImage.HideImage(false);
            }
        }
    }

    /// <summary>
    /// 获取卡片
    /// </summary>
    public void Btn_GetCard()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Card2", m_CardSprite));
        m_CardImage.HideImage(false);
    }
}
