using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel for the Box scene
/// </summary>
public class Pop1_Box : BoxLockBase {
    /// <summary>
    /// Whistle is exposed to show the position
    /// </summary>
    public Image m_BoxOpenImage2;
    public Image m_BoxOpenImage3;
    
    /// <summary>
    /// Whistle images
    /// </summary>
    public Image m_WhistleImage1;
    public Image m_WhistleImage2;
    
    /// <summary>
    /// Whistle sprite
    /// </summary>
    public Sprite m_WhistleSprite;

    /// <summary>
    /// Mission
    /// </summary>
    public Mission1 m_Mission;

    /// <summary>
    /// The password was correct and triggered successfully
    /// </summary>
    protected override void PasswordSuccess() {
        base.PasswordSuccess();
        
        m_WhistleImage1.ShowImage(true);
        m_WhistleImage2.ShowImage();
        m_BoxOpenImage2.ShowImage();
        m_BoxOpenImage3.Visiable();
    }
    
    /// <summary>
    /// Get whistle
    /// </summary>
    public void Btn_GetWhistle() {
        m_WhistleImage1.HideImage(false);
        m_WhistleImage2.HideImage();
        m_Mission.m_Bag.GetItem(new ItemInfo("Whistle", m_WhistleSprite, ItemType.Normal, null));
        m_IsPasswordOver = true;
    }
}
