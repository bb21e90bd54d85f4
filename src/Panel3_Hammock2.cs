/*
 * A hammock close-up where clicking hides the pillow and reveals a stick, which is added to the
 * bag as a "Stick" item of type BagPop.
 */
using UnityEngine;
using UnityEngine.UI;
public class Panel3_Hammock2 : PanelBase {
    public Image m_PillowImage;
    public Image m_StickImage;
    public Sprite m_StickSprite;

    public Mission3 m_Mission;

    public void Btn_HidePillow()
    {
        m_PillowImage.HideImage(false);   
    }

    public void Btn_GetStick()
    {
        m_StickImage.HideImage(false);

        m_Mission.m_Bag.GetItem(new ItemInfo("Stick", m_StickSprite,ItemType.BagPop , null));
    }
}
