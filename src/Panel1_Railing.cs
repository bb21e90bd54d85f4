using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Panel for the Railing scene
/// </summary>
public class Panel1_Railing : PanelBase {
    /// <summary>
    /// Door close image
    /// </summary>
    public Image m_DoorCloseImage;

    /// <summary>
    /// Key image falls into the door
    /// </summary>
    public Image m_InsertKeyImage;
    
    /// <summary>
    /// Dog concealed
    /// </summary>
    public Image m_DogDarkImage;
    
    /// <summary>
    /// Dog holds a key
    /// </summary>
    public Image m_DogKeyImage;

    /// <summary>
    /// Dog's position is exposed
    /// </summary>
    public Image m_DogLightImage;

    /// <summary>
    /// Whistle VFX
    /// </summary>
    public Image m_WhistleEffect;

    /// <summary>
    /// Whistle trigger
    /// </summary>
    public Image m_WhistTrigger;
    
    /// <summary>
    /// Skeleton
    /// </summary>
    public Image m_SkeletonImage;
    
    /// <summary>
    /// Key sprite
    /// </summary>
    public Sprite m_KeySprite;
    
    /// <summary>
    /// mission
    /// </summary>
    public Mission1 m_Mission;
    
    /// <summary>
    /// Whether the door has been opened
    /// </summary>
    private bool m_isOpenDoor = false;

    /// <summary>
    /// Whether the whistle has been used
    /// </summary>
    private bool m_isUseWhist = false;
    
    /// <summary>
    /// Whistle
    /// </summary>
    public void Btn_Whist() {
        if (m_isUseWhist) {//Has been used
            if (m_Mission.m_Bag.IsSelect("Skeleton")) {//Select Skeleton
                m_Mission.m_Bag.UseItem(true);
                m_SkeletonImage.ShowImage();

                //Play shake VFX
                m_SkeletonImage.transform.DOPunchPosition(new Vector3(50, 0, 0), 2, 5).OnComplete(() => {
                    m_SkeletonImage.HideImage();

                    //Show the Dog with key
                    m_DogDarkImage.HideImage();
                    m_DogLightImage.ShowImage();
                    m_DogKeyImage.ShowImage(true);
                    m_WhistTrigger.raycastTarget = false;
                });
            }
        } else {//First time to user
            if (m_Mission.m_Bag.IsSelect("Whistle")) {
                m_isUseWhist = true;
                m_Mission.m_Bag.UseItem(true);
                m_WhistleEffect.ShowImage();
                m_WhistleEffect.transform.DOPunchPosition(new Vector3(50, 0, 0), 3, 1);
                m_WhistleEffect.transform.DOLocalMoveY(406.5f, 3).OnComplete(() => {
                    m_DogDarkImage.ShowImage();
                });
            }
        }
    }
    
    /// <summary>
    /// Get key
    /// </summary>
    public void Btn_GetKey() {
        m_DogKeyImage.HideImage(false);
        m_Mission.m_Bag.GetItem(new ItemInfo("Key", m_KeySprite, ItemType.Normal, null));
        m_DoorCloseImage.raycastTarget = true;
        m_DogLightImage.HideImage();
    }
    
    /// <summary>
    /// Open door
    /// </summary>
    public void Btn_OpenDoor() {
        if (m_isOpenDoor) {//Open the door and go next scene
            GameManager.Instance.GoNext();
        } else {
            if (m_Mission.m_Bag.IsSelect("Key")) {
                m_Mission.m_Bag.UseItem(true);
                m_InsertKeyImage.ShowImage().OnComplete(()=> {
                    m_isOpenDoor = true;
                    m_DoorCloseImage.HideImage();
                    m_Mission.m_DoorCloseImage.InVisiable();
                    m_InsertKeyImage.HideImage();
                });
            }
        }
    }
}
