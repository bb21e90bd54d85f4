/*
 * Ship-top view: a selected telescope opens the town panel, and closing this view plays
 * Panel9_Up's downward animation before the normal close.
 */
using UnityEngine;
using DG.Tweening;

public class Panel9_ShipUp : PanelBase
{
    public Mission9 m_Mission;
    public PanelBase m_PanelTown;
    public Panel9_Up m_PanelUp;

    public void Btn_WatchTown()
    {
        if (m_Mission.m_Bag.IsSelect("Telescope"))
        {
            m_Mission.m_Bag.UseItem(false);
            m_PanelTown.Open();
        }
    }

    public override void Close()
    {
        m_PanelUp.Open(false);
        base.Close();
    }
}
