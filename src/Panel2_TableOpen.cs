/*
 * An open drawer panel whose key, when clicked, enters the bag as a "Key" item and is then hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel2_TableOpen : PanelBase
{
    public Image m_KeysImage;
    public Sprite m_KeySprite;

    public Mission2 m_Mission;

    public void Btn_GetKey()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Key", m_KeySprite, ItemType.Normal, null));
        m_KeysImage.HideImage(false);
    }
}
