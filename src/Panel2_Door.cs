using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Door panel in mission 2
/// </summary>
public class Panel2_Door : PanelBase {
    /// <summary>
    /// Locked door
    /// </summary>
    public Image m_LockImage;
    
    /// <summary>
    /// Uplocked door
    /// </summary>
    public Image m_LockOpenImage;
    
    /// <summary>
    /// Insert key image
    /// </summary>
    public Image m_InsertKeyImage;
    
    /// <summary>
    /// mission
    /// </summary>
    public Mission2 m_Mission;

    /// <summary>
    /// Open the door
    /// </summary>
    public void Btn_OpenDoor() {
        if (m_Mission.m_Bag.IsSelect("Key")) {
            m_Mission.m_Bag.UseItem(true);
            m_InsertKeyImage.ShowImage().OnComplete(()=> {
                //Key moves
                m_InsertKeyImage.rectTransform.DOAnchorPosX(225,0.5f).OnComplete(()=> {
                    m_LockOpenImage.ShowImage();
                    m_LockImage.HideImage(false);
                    m_InsertKeyImage.HideImage();
                    m_IsOver = true;
                    m_Mission.m_isOpenDoor = true;
                    m_Mission.m_DoorOpenImage.InVisiable();
                });
            });
        }
    }
}
