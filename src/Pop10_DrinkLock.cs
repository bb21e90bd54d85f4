/*
 * Acts as the drink cabinet's lock pop-up. On success it opens the cabinet, makes the drink
 * clickable and disables the trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pop10_DrinkLock : SPMBase {
    public Panel10_BarRight m_PanelBarRight;

    protected override void Success() {
        m_PanelBarRight.m_CoverImage.HideImage();
        m_PanelBarRight.m_OpenImage.ShowImage();
        m_PanelBarRight.m_DrinkImage.raycastTarget = true;
        m_PanelBarRight.m_Trigger.raycastTarget = false;

        m_PanelBarRight.m_Mission.m_DrinkBoxOpenImage.Visiable();
    }

    public override void Btn_ItemClick(int index) {
        base.Btn_ItemClick(index);
        // Copies the chosen symbol for this digit into the panel's matching lock text.
        m_PanelBarRight.m_LockTexts[index].text = m_ChooseNum[m_myKey[index]];
    }

}
