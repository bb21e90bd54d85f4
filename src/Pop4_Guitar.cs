/*
 * A guitar popup with a cotton piece that, once clicked, enters the bag as a combinable "Cotton"
 * item and is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
public class Pop4_Guitar : PopBase
{
    public Image m_BrokenImage;
    public Image m_CottonImage;
    public Sprite m_CottonSprite;
    public Mission4 m_Mission;

    public void Btn_GetCotton()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Cotton", m_CottonSprite, ItemType.Combi, null));
        m_CottonImage.HideImage(false);
    }
}
