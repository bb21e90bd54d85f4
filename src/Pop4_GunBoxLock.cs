/*
 * A code lock for the gun box. On success it opens the box, shows the gun in the panel and the
 * scene, hides the panel's lock digits and sets m_IsOver.
 */
using UnityEngine;
using UnityEngine.UI;
public class Pop4_GunBoxLock : SPMBase
{
    public Panel4_GunBox m_PanelGunBox;

    protected override void Success()
    {
        m_IsOver = true;
        m_PanelGunBox.m_BoxTrigger.raycastTarget = false;
        m_PanelGunBox.m_BoxOpenImage.ShowImage();
        m_PanelGunBox.m_GunImage.ShowImage(true);
        m_PanelGunBox.m_Mission.m_GunBoxOpenImage.Visiable();
        for (int i = 0; i < m_PanelGunBox.m_LockTexts.Length; i++)
        {
            m_PanelGunBox.m_LockTexts[i].HideText();
        }
    }
    public override void Btn_ItemClick(int index)
    {
        base.Btn_ItemClick(index);
        // After the base click handling, the panel's digit text for this slot shows the choice
        // indexed by the slot's value in m_myKey.
        m_PanelGunBox.m_LockTexts[index].text = m_ChooseNum[m_myKey[index]];
    }
}
