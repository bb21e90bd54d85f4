using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 在开启弹出框时，关闭背包的父类
/// </summary>
public class BagPopBase : PopBase
{
    /// <summary>
    /// 背包中物件名
    /// </summary>
    public string m_BagItemName { get; private set; }

    /// <summary>
    /// 该物品所在Mission
    /// </summary>
    public MissionBase m_MissionBase { get; private set; }

    /// <summary>
    /// 该弹窗会自行删除物体
    /// </summary>
    protected bool m_IsDelete;

    /// <summary>
    /// 当开启时
    /// </summary>
    /// <param name="mission"></param>
    /// <param name="itemName"></param>
    public void Open(MissionBase mission, string itemName)
    {
        m_BagItemName = itemName;
        m_MissionBase = mission;
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
        UIRoot.Instance.OpenPop(BagClose);
    }

    /// <summary>
    /// 当关闭时
    /// </summary>
    public virtual void BagClose()
    {
        gameObject.SetActive(false);
        if (m_IsDelete) RemoveFromBag();
        else m_MissionBase.m_Bag.BagPopClose(m_BagItemName);
    }

    /// <summary>
    /// 从背包的物品缓存中删除该物品
    /// </summary>
    protected void RemoveFromBag()
    {
        m_MissionBase.m_Bag.DeleteItem(m_BagItemName);
    }
}
