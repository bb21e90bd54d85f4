/*
 * Card-table popup for Mission7: bag cards fill pairs of the six slots, clicks swap cards in
 * pairs, and every sprite change is mirrored onto Panel7_Table's card images. m_myKey tracks which
 * card number sits in each slot. When the numbers read as the answer, the cards lock and the fire
 * spot becomes clickable. A selected candle then burns the cards, hiding them in both views and
 * showing fire.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Pop7_CardTable : PopBase
{
    public Image[] m_CardImages;
    public Image m_FireImage;
    public Mission7 m_Mission;
    public Panel7_Table m_PanelTable;

    /// <summary>
    /// The start order 1,2,4,5,6,7 must be rearranged to 1,4,5,7,6,2. For example, slot 1 must end
    /// up holding card 4.
    /// </summary>
    private int[] m_myKey = { 1, 2, 4, 5, 6, 7 };
    private string m_key = "145762";
    private int m_selectCard = -1;

    /// <summary>
    /// 交换卡片
    /// </summary>
    public void Btn_ExchangeCard(int index)
    {
        if (m_selectCard == -1)
        {
            m_selectCard = index;
            m_CardImages[index].color = Color.grey;
        }
        else
        {
            Sprite temSpr = m_CardImages[m_selectCard].sprite;
            m_CardImages[m_selectCard].sprite = m_CardImages[index].sprite;
            // The table copies the popup's swapped sprites rather than swapping its own, so the
            // two views match only if they started out matching.
            m_PanelTable.m_CardImages[m_selectCard].sprite = m_CardImages[index].sprite;
            m_CardImages[index].sprite = m_PanelTable.m_CardImages[index].sprite = temSpr;
            // Only the first card was greyed, so only its colour is restored.
            m_CardImages[m_selectCard].color = Color.white;
            int temInt = m_myKey[m_selectCard];
            m_myKey[m_selectCard] = m_myKey[index];
            m_myKey[index] = temInt;
            m_selectCard = -1;
            string tem = string.Empty;
            for (int i = 0; i < m_myKey.Length; i++) tem += m_myKey[i];
            if (tem.Equals(m_key))
            {
                // Once solved, further swaps are blocked and the fire spot is enabled for
                // Btn_FireCard.
                for (int j = 0; j < m_CardImages.Length; j++) m_CardImages[j].raycastTarget = false;
                m_FireImage.raycastTarget = true;
            }
        }
    }

    /// <summary>
    /// 烧卡片
    /// </summary>
    public void Btn_FireCard()
    {
        if (m_Mission.m_Bag.IsSelect("Candle"))
        {
            m_Mission.m_Bag.UseItem(true);
            for (int i = 0; i < m_CardImages.Length; i++)
            {
                m_CardImages[i].HideImage();
                m_PanelTable.m_CardImages[i].InVisiable();
            }
            m_FireImage.ShowImage(false);
            m_PanelTable.m_FireImage.Visiable();
        }
    }

    /// <summary>
    /// 给卡片赋值
    /// </summary>
    public void Btn_SetCard()
    {
        // Each card item fills two fixed slots: Card1 fills slots 0 and 3, Card2 fills 1 and 5,
        // and Card3 fills 2 and 4. Only the first matching selection is handled per click.
        if (m_Mission.m_Bag.IsSelect("Card1"))
        {
            m_Mission.m_Bag.UseItem(true);
            m_CardImages[0].ShowImage(true);
            m_CardImages[3].ShowImage(true);
            m_PanelTable.m_CardImages[0].Visiable();
            m_PanelTable.m_CardImages[3].Visiable();
        }
        else if (m_Mission.m_Bag.IsSelect("Card2"))
        {
            m_Mission.m_Bag.UseItem(true);
            m_CardImages[1].ShowImage(true);
            m_CardImages[5].ShowImage(true);
            m_PanelTable.m_CardImages[1].Visiable();
            m_PanelTable.m_CardImages[5].Visiable();
        }
        else if (m_Mission.m_Bag.IsSelect("Card3"))
        {
            m_Mission.m_Bag.UseItem(true);
            m_CardImages[2].ShowImage(true);
            m_CardImages[4].ShowImage(true);
            m_PanelTable.m_CardImages[2].Visiable();
            m_PanelTable.m_CardImages[4].Visiable();
        }
    }
}
