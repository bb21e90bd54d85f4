/*
 * Holds the billboard's peanut images and lock texts used by its lock pop-up; taking the peanut
 * adds a Peanut item and hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel10_Biliboard : PanelBase {
    public Image m_PeanutMask;
    public Image m_PeanutImage;
    public Image m_PeanutLockImage;
    public Text[] m_LockTexts;
    public Sprite m_PeanutSprite;
    public Mission10 m_Mission;
    
    public void Btn_GetPeanut() {
        m_Mission.m_Bag.GetItem(new ItemInfo("Peanut", m_PeanutSprite, ItemType.Normal, null));
        m_PeanutImage.HideImage(false);
    }

}
