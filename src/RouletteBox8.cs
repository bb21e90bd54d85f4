/*
 * Success handler for the Mission8 box roulette: marks its popup finished, swaps the round table's
 * closed box for the open one, makes the tip clickable instead of the box, and shows the open box
 * in the mission view.
 */
using UnityEngine;
using UnityEngine.UI;

public class RouletteBox8 : RouletteBase
{
    public PopBase m_PopBase;
    public Panel8_RoundTable m_PanelRoundTable;

    protected override void Success()
    {
        m_PopBase.m_IsOver = true;
        m_PanelRoundTable.m_BoxCloseImage.InVisiable();
        m_PanelRoundTable.m_BoxOpenImage.Visiable();
        m_PanelRoundTable.m_BoxTipImage.raycastTarget = true;
        m_PanelRoundTable.m_BoxTrigger.raycastTarget = false;
        m_PanelRoundTable.m_Missoin.m_BoxOpenImage.Visiable();
    }
}
