/*
 * Acts as the billboard's peanut lock pop-up. On success it removes the lock and the mask, hides
 * every lock text and makes the peanut clickable.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pop10_PeanutLock : SPMBase {
    public Panel10_Biliboard m_PanelBiliboard;

    protected override void Success() {
        m_PanelBiliboard.m_PeanutLockImage.HideImage(false);
        m_PanelBiliboard.m_PeanutMask.HideImage();
        for (int i = 0; i < m_PanelBiliboard.m_LockTexts.Length; i++) {
            m_PanelBiliboard.m_LockTexts[i].HideText();
        }
        m_PanelBiliboard.m_PeanutImage.raycastTarget = true;
    }

    public override void Btn_ItemClick(int index) {
        base.Btn_ItemClick(index);
        // Each digit click mirrors the chosen symbol onto the panel's lock text at that index.
        m_PanelBiliboard.m_LockTexts[index].text =m_ChooseNum[m_myKey[index]];
    }
}
