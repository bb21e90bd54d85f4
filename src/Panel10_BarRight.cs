/*
 * Holds the drink cabinet images and lock texts used by its lock pop-up; taking the drink puts a
 * Drink item in the mission's bag and hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel10_BarRight : PanelBase {
    public Image m_CoverImage;
    public Image m_OpenImage;
    public Image m_DrinkImage;
    public Image m_Trigger;
    public Sprite m_DrinkSprite;
    public Text[] m_LockTexts;
    public Mission10 m_Mission;

    public void Btn_GetDrink() {
        m_Mission.m_Bag.GetItem(new ItemInfo("Drink", m_DrinkSprite, ItemType.Normal, null));
        m_DrinkImage.HideImage(false);
    }
}
