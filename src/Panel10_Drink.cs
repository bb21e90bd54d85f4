/*
 * Runs a swap puzzle over the drink images. Start gives each slot the sprite that the shuffled
 * m_mykey names. The first click greys a slot, and the second click swaps both the order entries
 * and the sprites of the two slots. When the order reads 0 through 9, the images stop taking
 * clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel10_Drink : PanelBase {
    public Image[] m_DrinkImages;
    public Sprite[] m_DrinkSprites;
    private RectTransform[] m_drinkTrans;
    /// <summary>
    /// Slot i starts with sprite m_mykey[i]; the puzzle is solved when every slot i holds sprite i.
    /// </summary>
    private int[] m_mykey = new int[] {3, 0, 4, 6, 1, 8, 2, 9, 5, 7};
    private string m_key = "0123456789";
    private int m_lastSelect = -1;

    private void Start() {
        m_drinkTrans = new RectTransform[m_DrinkImages.Length];
        for (int i = 0; i < m_DrinkImages.Length; i++) {
            m_drinkTrans[i] = m_DrinkImages[i].rectTransform;
            m_DrinkImages[i].sprite = m_DrinkSprites[m_mykey[i]];
        }
    }

    public void Btn_Chage(int index) {
        if (m_lastSelect == -1) {
            m_DrinkImages[index].color = Color.gray;
            m_lastSelect = index;
        } else {
            // Clicking the same slot twice swaps it with itself, which only clears the grey mark.
            int temp = m_mykey[m_lastSelect];
            m_mykey[m_lastSelect] = m_mykey[index];
            m_mykey[index] = temp;

            //exchange
            Sprite sprite = m_DrinkImages[m_lastSelect].sprite;
            m_DrinkImages[m_lastSelect].sprite = m_DrinkImages[index].sprite;
            m_DrinkImages[index].sprite = sprite;
            
            m_DrinkImages[m_lastSelect].color = Color.white;
            m_DrinkImages[index].color = Color.white;
            m_lastSelect = -1;

            string tempKey = string.Empty;
            for (int i = 0; i < m_mykey.Length; i++) {
                tempKey += m_mykey[i];
            }

            // For example, swapping slots 0 and 1 first turns 3,0,4,... into 0,3,4,...; every
            // entry must be in place before this check passes.
            if (tempKey.Equals(m_key)) {
                for (int i = 0; i < m_DrinkImages.Length; i++) {
                    m_DrinkImages[i].raycastTarget = false;
                }
            }
        }
    }
}
