using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// box1 in mission 2
/// </summary>
public class Panel2_Box1 : PanelBase {
    /// <summary>
    /// Sausage
    /// </summary>
    public Image m_SausageImage;
    
    /// <summary>
    /// Wine
    /// </summary>
    public Image m_WineImage;
    
    /// <summary>
    /// Sausage sprite
    /// </summary>
    public Sprite m_SausageSprite;
    
    /// <summary>
    /// Wine sprite
    /// </summary>
    public Sprite m_WineSprite;
    
    /// <summary>
    /// Mission
    /// </summary>
    public Mission2 m_Mission;

    /// <summary>
    /// Get sausage
    /// </summary>
    public void Btn_GetSausage() {
        m_SausageImage.HideImage(false);
        m_Mission.m_Bag.GetItem(new ItemInfo("Dish1", m_SausageSprite, ItemType.Normal, null));
    }
    
    /// <summary>
    /// Get wine
    /// </summary>
    public void Btn_GetWine() {
        m_WineImage.HideImage(false);
        m_Mission.m_Bag.GetItem(new ItemInfo("Dish2", m_WineSprite, ItemType.Normal, null));
    }
}
