/*
 * A sliding-gem puzzle on the ship's head that rewards a knife. m_myKey maps each of nine slots to
 * the gem sitting in it, with gem 0 as the empty space. Start places the gems, and each click
 * moves a gem into the empty slot if the two slots are linked. The puzzle is solved when every
 * slot holds the gem of its own number, which hides the board, reveals the knife and marks the
 * ship as broken in the mission view.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel9_ShipHead : PanelBase
{
    public Image m_KnifeBgImage;
    public Image m_KnifeImage;
    public Image[] m_SignImages;
    public Image[] m_GemImages;

    public Sprite m_KnifeSprite;

    private RectTransform[] m_SignTrans;
    private RectTransform[] m_GemTrans;

    public Mission9 m_Mission;

    /// <summary>
    /// Start layout: slot i holds gem m_myKey[i]. The target, as in m_keyint and m_key, is each
    /// slot i holding gem i.
    /// </summary>
    private int[] m_myKey = { 0, 6, 3, 2, 5, 8, 7, 1, 4 };
    private string m_key = "012345678";
    private int[] m_keyint = { 0, 1, 2, 3, 4, 5, 6, 7, 8 };

    public void Start()
    {
        m_SignTrans = new RectTransform[m_SignImages.Length];
        m_GemTrans = new RectTransform[m_GemImages.Length];
        // The loop runs over the gem count to fill both arrays, so there must be at least as many
        // signs as gems, and nine of each for m_myKey.
        for (int i = 0; i < m_GemImages.Length; i++)
        {
            m_SignTrans[i] = m_SignImages[i].rectTransform;
            m_GemTrans[i] =  m_GemImages[i].rectTransform;
        }
        // Sign 0 starts white because gem 0 already sits in slot 0; all other signs start grey.
        for (int i = 1; i < m_SignImages.Length; i++) m_SignImages[i].color = Color.gray;
        for (int i = 0; i < m_myKey.Length; i++)
        {
            m_GemTrans[m_myKey[i]].anchoredPosition = m_SignTrans[i].anchoredPosition;
        }
    }

    public void Btn_SignMove(int index)
    {
        int fromSlot = 0, toSlot = 0;
        for (int i = 0; i < m_myKey.Length; i++)
        {
            // Finds the slot of the clicked gem and the slot of the empty gem 0.
            if (m_myKey[i] == index) fromSlot = i;
            if (m_myKey[i] == 0) toSlot = i;
        }
        // Links: slot 0 is linked to every slot but 5, and slots 1 to 8 form the ring
        // 1-2-3-4-5-8-7-6-1. For example, from the start layout, clicking gem 6 in slot 1 moves it
        // into empty slot 0.
        switch (fromSlot)
        {
            case 0:
                if (toSlot == 5) return;
                break;
            case 1:
                if (toSlot != 0 && toSlot != 2 && toSlot != 6) return;
                break;
            case 5:
                if (toSlot != 4 && toSlot != 8) return;
                break;
            case 6:
                if (toSlot != 0 && toSlot != 1 && toSlot != 7) return;
                break;
            case 8:
                if (toSlot != 0 && toSlot != 7 && toSlot != 5) return;
                break;
            default:
                if (toSlot != 0 && toSlot != fromSlot - 1 && toSlot != fromSlot + 1) return;
                break;
        }
        m_myKey[toSlot] = index;
        m_myKey[fromSlot] = 0;
        // Finishing any running move first keeps a quick second click from animating from a
        // half-way position.
        m_GemTrans[index].DOComplete();
        m_GemTrans[index].DOAnchorPos(m_SignTrans[toSlot].anchoredPosition, 0.1f);
        // Sign images double as correctness marks: sign[index] turns white when gem index lands in
        // its own slot and grey otherwise. In the example above, gem 6 in slot 0 turns sign 6
        // grey.
        if (m_myKey[toSlot] == m_keyint[toSlot])
        {
            m_SignImages[index].color = Color.white;
            string tempKey = string.Empty;
            // The full check runs only after a correct placement, which is the only kind of move
            // that can finish the board.
            for (int i = 0; i < m_myKey.Length; i++) tempKey += m_myKey[i];
            if (tempKey.Equals(m_key))
            {
                for (int i = 0; i < m_SignImages.Length; i++)
                {
                    m_SignImages[i].HideImage(false);
                    m_GemImages[i].HideImage();
                }
                m_KnifeBgImage.ShowImage();
                m_KnifeImage.ShowImage(true);
                m_Mission.m_ShipBrokenImage.Visiable();
            }
        }
        else
        {
            m_SignImages[index].color = Color.grey;
        }
    }

    public void Btn_GetKnife()
    {
        m_KnifeImage.HideImage(false);
        m_Mission.m_Bag.GetItem(new ItemInfo("Knife", m_KnifeSprite));
    }
}
