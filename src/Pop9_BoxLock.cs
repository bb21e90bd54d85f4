/*
 * The mast's box lock pop. The base lock logic drives the wheels, each click is copied onto the
 * lock texts in the mast panel, and on success the pop closes and the mast panel shows the opened
 * box and the telescope.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Pop9_BoxLock : SPMBase
{
    public Panel9_Mast m_PanelMast;

    protected override void Success()
    {
        // The pop closes first, and then the lock trigger on the mast panel is disabled so it
        // cannot reopen the pop.
        m_IsOver = true;
        m_PanelMast.m_LockTrigger.raycastTarget = false;

        m_PanelMast.m_BoxOpenImage.ShowImage();
        m_PanelMast.m_TelescopeImage.ShowImage(true);
        m_PanelMast.m_Mission.m_BoxOpenImage.Visiable();
        for (int i = 0; i < m_PanelMast.m_LockTexts.Length; i++) m_PanelMast.m_LockTexts[i].HideText();
    }

    public override void Btn_ItemClick(int index)
    {
        base.Btn_ItemClick(index);
        // Copies the wheel's new value into the mast panel's matching lock text, so both views
        // show the same digit.
        m_PanelMast.m_LockTexts[index].text = m_ChooseNum[m_myKey[index]];
    }
}
