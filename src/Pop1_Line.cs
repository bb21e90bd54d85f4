using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// Panel for the Line scene
/// </summary>
public class Pop1_Line : PopBase {
    /// <summary>
    /// Wire to be cut
    /// </summary>
    public Image m_LineOpenImage;
    
    /// <summary>
    /// Wire has been cut
    /// </summary>
    public Image m_LineCloseImage;
    
    /// <summary>
    /// Knife
    /// </summary>
    public Image m_KnifeImage;
    
    /// <summary>
    /// Light
    /// </summary>
    public Image[] m_LightImages;
    
    /// <summary>
    /// Background images when the window is opened
    /// </summary>
    public Image m_WindowOpenImage;
    
    /// <summary>
    /// background images when the window is closed
    /// </summary>
    public Image m_WindowCloseImage;
    
    /// <summary>
    /// Show position of the skeleton
    /// </summary>
    public Image m_SkeletonLightImage;
    
    /// <summary>
    /// Hide position of the skeleton
    /// </summary>
    public Image m_SkeletonDarkImage;
    

    /// <summary>
    /// Mission
    /// </summary>
    public Mission1 m_Mission;

    /// <summary>
    /// Cutting wire
    /// </summary>
    public void Btn_CutLine() {
        if (m_Mission.m_Bag.IsSelect("Knife")) {
            m_Mission.m_Bag.UseItem(true);
            m_KnifeImage.ShowImage();
            
            //Play shake VFX
            m_KnifeImage.transform.DOPunchPosition(new Vector3(50, 0, 0), 2, 5).SetEase(Ease.Linear).OnComplete(()=> {
                m_KnifeImage.HideImage();
                m_LineOpenImage.HideImage(false);
                m_LineCloseImage.ShowImage();
                m_Mission.m_LineCloseImage.ShowImage();
                m_Mission.m_LineOpenImage.HideImage();
                m_WindowCloseImage.Visiable();
                m_WindowOpenImage.InVisiable();
                m_LightImages[0].InVisiable();
                m_LightImages[1].InVisiable();
                m_SkeletonDarkImage.Visiable();
                m_SkeletonLightImage.InVisiable();
                m_SkeletonDarkImage.raycastTarget = true;
            });
        }
    }
}
