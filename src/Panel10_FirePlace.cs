/*
 * Holds the fireplace images and effect that Mission10 lights after the candle sequence; taking
 * the chicken adds a Chicken item and hides its image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel10_FirePlace : PanelBase {
    public Image[] m_ChickenImage;
    public Image m_FireLightImage;
    public Sprite m_ChickenSprite;
    public ParticleSystem m_FireEffect;
    public Mission10 m_Mission;

    public void Btn_GetChicken() {
        m_Mission.m_Bag.GetItem(new ItemInfo("Chicken", m_ChickenSprite, ItemType.Normal, null));
        m_ChickenImage[1].HideImage(false);
    }
}
