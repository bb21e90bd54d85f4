/*
 * Mast view of Mission9; its one handler moves the telescope into the bag and hides the telescope
 * picture on the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel9_Mast : PanelBase
{
    public Image m_BellsTrigger;
    public Image m_BoxOpenImage;
    public Image m_LockTrigger;
    public Image m_TelescopeImage;

    public Text[] m_LockTexts;

    public Sprite m_TelescopeSprite;

    public RectTransform m_RopeTrans;

    public Mission9 m_Mission;

    /// <summary>
    /// 获取望远镜
    /// </summary>
    public void Btn_GetTelescope()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Telescope", m_TelescopeSprite));
        m_TelescopeImage.HideImage(false);
    }
}
