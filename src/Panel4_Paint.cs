/*
 * A painting close-up. Clicking its bullet adds a combinable "Bullet" item to the bag and hides
 * the bullet from the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel4_Paint : PanelBase
{

    public Image m_LockTrigger;
    public Image m_BrokenImage;
    public Image m_BulletImage;
    public Text[] m_LockTexts;
    public Sprite m_BulletSprite;
    public Mission4 m_Mission;

    public void Btn_GetBullet()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Bullet", m_BulletSprite, ItemType.Combi, null));
        m_BulletImage.HideImage(false);
    }
}
