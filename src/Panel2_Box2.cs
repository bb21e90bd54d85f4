using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// box2 in mission 2
/// </summary>
public class Panel2_Box2 : PanelBase {
    /// <summary>
    /// Box cover
    /// </summary>
    public Image m_BoxCoverImage;
    
    /// <summary>
    /// crow
    /// </summary>
    public Image m_CrowImage;
    
    /// <summary>
    /// Tomato
    /// </summary>
    public Sprite m_TomatoSprite;
    
    /// <summary>
    /// Mission
    /// </summary>
    public Mission2 m_Mission;
    
    /// <summary>
    /// Is the crow open box
    /// </summary>
    private bool m_isOpenBox = false;

    /// <summary>
    /// Get tomato
    /// </summary>
    public void Btn_GetTomato() {
        if (m_isOpenBox) {//Has been opened
            m_Mission.m_Bag.GetItem(new ItemInfo("Dish4", m_TomatoSprite, ItemType.Normal, null));
            m_BoxCoverImage.raycastTarget = false;
        } else {
            if (m_Mission.m_Bag.IsSelect("Crow")) {
                m_Mission.m_Bag.UseItem(true);
                m_CrowImage.ShowImage().OnComplete(() => {
                    //VFX with a small knock
                    m_CrowImage.rectTransform.DORotate(new Vector3(0, 0, -15), 0.25f).OnComplete(() => {
                        m_CrowImage.HideImage();
                        m_BoxCoverImage.HideImage();
                        m_isOpenBox = true;
                    });
                });
            }
        }
    }
}
