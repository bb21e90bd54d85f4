/*
 * Cuts ropes with a selected knife. Each cut hides the clicked rope, and from the second cut on
 * the small ship also moves into the water here, in Panel9_ShipDown and in the mission view.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel9_ArtilleryShell3 : PanelBase
{
    public Image[] m_RopeImage;
    public Image m_ShipInShipImage;
    public Image m_ShipInWaterImage;
    public Panel9_ShipDown m_PanelDown;

    public Mission9 m_Mission;

    private bool m_CutRope = false;

    /// <summary>
    /// 剪绳子
    /// </summary>
    public void Btn_CutRope(int index)
    {
        if (m_Mission.m_Bag.IsSelect("Knife"))
        {
            // m_CutRope stays false until the first cut ends, so the ship steps are skipped on the
            // first cut.
            if (m_CutRope)
            {
                m_ShipInShipImage.HideImage();
                m_ShipInWaterImage.ShowImage();
                m_PanelDown.m_ShipImage.ShowImage(true);
                m_Mission.m_LittleShipImage.InVisiable();
            }
            m_Mission.m_Bag.UseItem(m_CutRope);
            m_RopeImage[index].HideImage(false);
            m_CutRope = true;
        }
    }
}
