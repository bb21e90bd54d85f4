/*
 * Breaks the vase with the selected hammer to reveal a tip, and lets the tip be taken as a Tip
 * item that carries a large sprite. Each change is made both here and on the matching Mission10
 * images.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel10_Table1 : PanelBase {
    public Image m_VaseImage;
    public Image m_VaseBrokenImage;
    public Image m_VaseTipImage;
    public Sprite m_TipSprite;
    public Sprite m_TipBigSprite;
    public Mission10 m_Mission;

    public void Btn_BrokenVase() {
        if (m_Mission.m_Bag.IsSelect("Hammer")) {
            // m_UseHammer is false until the first hammer use on either table, so the first break
            // passes false to UseItem and any later break passes true.
            m_Mission.m_Bag.UseItem(m_Mission.m_UseHammer);
            m_VaseBrokenImage.ShowImage();
            m_VaseTipImage.ShowImage(true);
            m_VaseImage.HideImage(false);
            m_Mission.m_UseHammer = true;
            m_Mission.m_VaseBrokenImage.Visiable();
            m_Mission.m_VaseTipImage.Visiable();
            m_Mission.m_VaseImage.InVisiable();
        }
    }

    public void Btn_GetVase() {
        m_Mission.m_Bag.GetItem(new ItemInfo("Tip", m_TipSprite, ItemType.Tip, m_TipBigSprite));
        m_VaseTipImage.HideImage(false);
        m_Mission.m_VaseTipImage.InVisiable();
    }
}
