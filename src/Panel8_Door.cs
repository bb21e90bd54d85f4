/*
 * Opens the Mission8 door with the selected key, and lets a click on the door advance the game
 * through GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel8_Door : PanelBase
{
    public Image m_LockImage;
    public Image m_DoorImage;
    public Image m_KeyImage;

    public Mission8 m_Mission;

    /// <summary>
    /// 开门
    /// </summary>
    public void Btn_OpenDoor()
    {
        if (m_Mission.m_Bag.IsSelect("Key"))
        {
            m_Mission.m_Bag.UseItem(true);
            // Two yoyo loops play the key's show animation forward and then back.
            m_KeyImage.ShowImage().SetLoops(2, LoopType.Yoyo);
            // The lock fade waits one second, and the door image is hidden once that fade
            // completes.
            m_LockImage.HideImage(false).OnComplete(() => m_DoorImage.HideImage(true)).SetDelay(1f);
        }
    }

    /// <summary>
    /// 点击门
    /// </summary>
    public void Btn_DoorClick()
    {
        GameManager.Instance.GoNext();
    }
}
