/*
 * Button handlers for the bed view: each puts one item into the Mission7 bag, hides that item's
 * picture on this panel and makes the matching picture in the mission view invisible.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel7_Bed : PanelBase
{
    public Image m_DollImage;
    public Image m_KnifeImage;

    public Sprite m_DollSprite;
    public Sprite m_KnifeSprite;

    public Mission7 m_Mission;

    /// <summary>
    /// 获取玩偶
    /// </summary>
    public void Btn_GetDoll()
    {
        // Only the doll is built with ItemType.BagPop; the knife passes no type.
        m_Mission.m_Bag.GetItem(new ItemInfo("Doll", m_DollSprite, ItemType.BagPop));
        m_DollImage.HideImage(false);
        m_Mission.m_DollImage.InVisiable();
    }

    /// <summary>
    /// 获取刀片
    /// </summary>
    public void Btn_GetKnife()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Knife", m_KnifeSprite));
        m_KnifeImage.HideImage(false);
        m_Mission.m_KnifeImage.InVisiable();
    }
}
