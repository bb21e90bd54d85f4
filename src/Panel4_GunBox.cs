/*
 * A gun box close-up. Clicking the gun adds it to the bag as a combinable "Gun" item with a large
 * sprite, then hides it here and in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel4_GunBox : PanelBase
{
    public Image m_BoxOpenImage;
    public Image m_GunImage;
    public Image m_BoxTrigger;
    public Text[] m_LockTexts;
    public Sprite m_GunSprite;
    public Sprite m_GunSpriteBig;

    public Mission4 m_Mission;



    public void Btn_GetGun()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Gun", m_GunSprite, ItemType.Combi, m_GunSpriteBig));
        m_GunImage.HideImage(false);
        m_Mission.m_GunImage.InVisiable();
    }
}
