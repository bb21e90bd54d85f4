/*
 * Pairs an item name with the bag pop that item opens.
 */
using UnityEngine;

[System.Serializable]
public class BagPopInfo
{
    public string m_ItemName;
    public BagPopBase m_BagPop;
}
