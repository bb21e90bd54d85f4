/*
 * Describes one bag item: name, icon, optional large image and type.
 */
using UnityEngine;

[System.Serializable]
public class ItemInfo
{
    public string m_ItemName;
    public Sprite m_Sprite;
    public Sprite m_BigSprite;
    public ItemType m_ItemType;

    /// <summary>
    /// This overload leaves both sprites null.
    /// </summary>
    public ItemInfo(string name, ItemType type = ItemType.Normal)
    {
        m_ItemName = name;
        m_ItemType = type;
    }

    public ItemInfo(string name, Sprite sprite, ItemType type = ItemType.Normal,Sprite bigSprite = null)
    {
        m_ItemName = name;
        m_Sprite = sprite;
        m_ItemType = type;
        m_BigSprite = bigSprite;
    }

    /// <summary>
    /// Lets a CSInfo be used wherever an ItemInfo is expected, building the item from the CSInfo's
    /// m_NewName, m_Sprite, m_NewItemType and m_BigSprite.
    /// </summary>
    public static implicit operator ItemInfo(CSInfo csinfo)
    {
        return new ItemInfo(csinfo.m_NewName, csinfo.m_Sprite, csinfo.m_NewItemType,csinfo.m_BigSprite);
    }
}
