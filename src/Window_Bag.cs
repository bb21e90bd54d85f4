/*
 * Runs the in-game bag window: a vertical list of slot objects, starting with four, that receives
 * picked-up items and scrolls up once more than four are held. Clicks on a slot go through
 * SelectItem, which by item type opens a large image, opens a mission popup or just marks the slot
 * selected; m_SelectedItem and m_lastItemSelect carry that state between clicks. While the large
 * image of a combinable item is shown, choosing a second item and clicking the image looks up a
 * combine or split recipe in the current mission, removes the inputs and adds the result through
 * GetItem. Clear empties every slot and runs on Close.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using System;

public class Window_Bag : WindowBase
{
    public Image m_BigIcon;
    public Image m_LightImage;
    public Image m_FloatingImage;
    public Text m_LvText;
    public ScrollRect m_ScroolRect;
    public RectTransform m_VerticalTrans;
    RectTransform m_FloatingTrans;
    public GameObject m_BigGo;
    public GameObject m_BagItemPrefab;
    /// <summary>
    /// Slot pool in creation order; a slot is empty when its m_Info is null, and slots past the
    /// first ItemCount may be hidden and reused.
    /// </summary>
    List<BagItem> m_items = new List<BagItem>();
    public BagItem m_SelectedItem { get; private set; }

    /// <summary>
    /// Number of rows visible without scrolling; Init creates this many slots and Clear keeps only
    /// these active.
    /// </summary>
    const int ItemCount = 4;
    /// <summary>
    /// Number of items held, raised by GetItem and lowered by RemoveItem; it sets the scroll
    /// offset.
    /// </summary>
    int m_ItemCount = 0;

    VerticalLayoutGroup m_VerticalLayout;
    /// <summary>
    /// Height of one row plus layout spacing; the list shifts by this much per item above
    /// ItemCount.
    /// </summary>
    int m_ItemSpacing;
    /// <summary>
    /// Item whose large image was opened for combining; it stays set while a second Combi item
    /// without its own large image is chosen, so Btn_BigIconClick can pair the two.
    /// </summary>
    BagItem m_lastItemSelect = null;

    public override void Init(WindowManager manager, WindowName name)
    {
        base.Init(manager, name);
        m_FloatingTrans = m_FloatingImage.rectTransform;
        for (int i = 0; i < ItemCount; i++)
            AddItem();
        m_VerticalLayout = m_VerticalTrans.GetComponent<VerticalLayoutGroup>();
        // For example a prefab 100 high with spacing 10 gives 110.
        m_ItemSpacing = (int)((m_BagItemPrefab.transform as RectTransform).sizeDelta.y + m_VerticalLayout.spacing);
        // The glow tween loops forever and is kept alive so Open and Close only play and pause it.
        m_LightImage.DOFade( 0, 3).SetEase(Ease.InOutBounce).SetLoops(-1, LoopType.Yoyo).SetAutoKill(false);
    }

    public override void Open()
    {
        // The mission enum value is zero-based, so value 0 shows as Lv.1.
        m_LvText.text = "Lv." + ((int)MissionManager.Instance.m_MissionNow.m_MissionName + 1);
        m_LightImage.DOPlay();
        base.Open();
    }

    public override void Close()
    {
        Clear();
        m_LightImage.DOPause();
        base.Close();
    }

    #region item
    public void SelectItem(BagItem item)
    {
        ItemInfo itemInfo = item.m_Info;
        // With nothing selected, Combi and Split items open their large image only if they have
        // one and are remembered as the first half of a combination; types not handled here are
        // just selected.
        if (m_SelectedItem == null)
        {
            if (itemInfo.m_ItemType == ItemType.Combi || itemInfo.m_ItemType == ItemType.Split)
            {
                if (itemInfo.m_BigSprite)
                {
                    OpenBig(itemInfo);
                    // Set after OpenBig because OpenBig resets m_lastItemSelect.
                    m_lastItemSelect = item;
                }
            }
            else if (itemInfo.m_ItemType == ItemType.Tip)
            {
                OpenBig(itemInfo);
            }
            else if (itemInfo.m_ItemType == ItemType.BagPop)
            {
                OpenBagPop(item.m_Info);
            }
        }
        else
        {
            m_SelectedItem.UnSelect();
            // Clicking the selected item again toggles it off, closes whatever it opened, and
            // leaves nothing selected.
            if (m_SelectedItem == item)
            {
                if (m_BigGo.activeInHierarchy)
                    CloseBig();
                else if (m_SelectedItem.m_Info.m_ItemType == ItemType.BagPop)
                    UIRoot.Instance.ClosePop();
                m_SelectedItem = null;
                return;
            }
            else
            {
                if (itemInfo.m_ItemType == ItemType.Tip)
                {
                    OpenBig(itemInfo);
                }
                else if (itemInfo.m_ItemType == ItemType.Split)
                {
                    OpenBig(itemInfo);
                }
                else if (itemInfo.m_ItemType == ItemType.Combi)
                {
                    // A Combi item without a large image leaves the current large image and
                    // m_lastItemSelect untouched, so it becomes the second half of a combination.
                    if (itemInfo.m_BigSprite)
                    {
                        OpenBig(itemInfo);
                        m_lastItemSelect = item;
                    }
                }
                else if (itemInfo.m_ItemType == ItemType.BagPop)
                {
                    OpenBagPop(itemInfo);
                }
                else
                {
                    if (m_BigGo.activeInHierarchy)
                        CloseBig();
                }
            }
        }
        // Every path except the toggle-off ends with the clicked item selected and highlighted.
        m_SelectedItem = item;
        m_SelectedItem.Select();
    }

    /// <summary>
    /// 获得新道具
    /// </summary>
    /// <param name="info"></param>
    public BagItem GetItem(ItemInfo info)
    {
        SoundManager.Instance.PlayGetItem();
        m_ItemCount++;
        // Prefers an empty visible slot, then an empty hidden one, and only then creates a new
        // slot.
        BagItem item = m_items.Find(a => a.m_Info == null && a.gameObject.activeInHierarchy);
        if (item == null)
            item = m_items.Find(a => a.m_Info == null);
        if (item == null)
            item = AddItem();
        item.Refresh(info);
        // Sorting puts the new item directly after the items already held.
        Sort();
        // Past ItemCount the slot is shown and the list scrolls so the newest row is in view; with
        // spacing 110 and six items the content moves up 220.
        if (m_ItemCount > ItemCount)
        {
            item.gameObject.SetActive(true);
            int distance = m_ItemSpacing * (m_ItemCount - ItemCount);
            m_VerticalTrans.DOKill();
            m_VerticalTrans.DOAnchorPosY(distance, 0.1f);
        }

        // Finishing any running fly-in first lets a quick second pickup restart the animation from
        // the centre.
        m_FloatingTrans.DOComplete();
        m_FloatingTrans.anchoredPosition = Vector2.zero;
        m_FloatingImage.sprite = info.m_Sprite;
        m_FloatingImage.color = Color.white;
        // The item's sprite flies from the window centre to its slot over 0.4 seconds, then fades
        // out.
        m_FloatingTrans.DOMove(item.transform.position, 0.4f).OnComplete(()=>m_FloatingImage.DOFade(0,0.1f));
        return item;
    }

    /// <summary>
    /// 使用后
    /// </summary>
    public void UseItem(bool isDestroy = false)
    {
        // Needs a selected item; with isDestroy its slot is emptied and sorted to the end,
        // otherwise the item stays in the bag unselected.
        m_SelectedItem.UnSelect();
        if (isDestroy)
        {
            RemoveItem(m_SelectedItem);
            Sort();
        }
        m_SelectedItem = null;
    }

    public bool IsSelect(string name)
    {
        if (m_SelectedItem != null && m_SelectedItem.m_Info.m_ItemName.Equals(name))
            return true;
        return false;
    }

    /// <summary>
    /// 查询是否有对应物品
    /// </summary>
    /// <param name="name">物品名称</param>
    /// <param name="item">对应物品</param>
    /// <returns></returns>
    public bool HasItem(string name,out BagItem item)
    {
        // Only filled slots are searched; the first slot whose item name matches wins.
        item = m_items.Find(a=>a.m_Info != null && a.m_Info.m_ItemName.Equals(name));
        return item != null;
    }

    public void DeleteItem(string name)
    {
        BagItem item;
        if (HasItem(name, out item))
        {
            // The selection is dropped before removal so it never points at an emptied slot.
            if (m_SelectedItem == item) {
                item.UnSelect();
                m_SelectedItem = null;
            }
            RemoveItem(item);
            Sort();
        }
    }

    public void Sort()
    {
        // Empty slots are moved to the end one by one in list order, so filled slots keep their
        // relative order at the top.
        for (int i = 0; i < m_items.Count; i++)
            if (m_items[i].m_Info == null)
                m_items[i].transform.SetAsLastSibling();
    }

    /// <summary>
    /// 清空占用道具后开新任务
    /// </summary>
    public void Clear()
    {
        if (m_SelectedItem != null)
            m_SelectedItem.UnSelect();
        m_SelectedItem = null;
        CloseBig();
        for (int i = 0; i < m_items.Count; i++)
            if (m_items[i].m_Info != null)
                m_items[i].Clear();
        // Slots added beyond the first ItemCount are hidden rather than destroyed, for GetItem to
        // reuse.
        for (int i = ItemCount; i < m_items.Count; i++)
            m_items[i].gameObject.SetActive(false);
        m_ItemCount = 0;
        m_VerticalTrans.DOKill();
        m_VerticalTrans.DOAnchorPosY(0, 0.1f);
    }
    #endregion

    #region pop
    /// <summary>
    /// Bag子物体关闭回调
    /// </summary>
    /// <param name="ItemName"></param>
    public void BagPopClose(string ItemName)
    {
        // Called when a popup closes; the selection is dropped only if it is still the item that
        // opened it.
        if (m_SelectedItem != null && ItemName.Equals(m_SelectedItem.m_Info.m_ItemName))
        {
            m_SelectedItem.UnSelect();
            m_SelectedItem = null;
        }
    }
    #endregion

    #region private
    void OpenBagPop(ItemInfo info)
    {
        BagPopInfo popinfo = null;
        // With no popup entry for the item in the mission, nothing opens and a warning is logged.
        if (GetBagPopInfo(info, out popinfo))
            popinfo.m_BagPop.Open(MissionManager.Instance.m_MissionNow, info.m_ItemName);
    }

    /// <summary>
    /// 添加一项
    /// </summary>
    /// <returns></returns>
    BagItem AddItem()
    {
        Transform trans = Instantiate(m_BagItemPrefab).transform;
        trans.SetParent(m_VerticalTrans, false);
        BagItem item = trans.GetComponent<BagItem>();
        item.Init(this);
        m_items.Add(item);
        return item;
    }
    /// <summary>
    /// 移除一项
    /// </summary>
    /// <param name="item"></param>
    void RemoveItem(BagItem item)
    {
        m_ItemCount--;
        item.Clear();
        // With ItemCount or more items left, the emptied slot is hidden and the list scrolls back
        // one row; going from five items to four gives offset 0. Below that the slot stays as a
        // visible empty row.
        if (m_ItemCount >= ItemCount)
        {
            item.gameObject.SetActive(false);
            int distance = m_ItemSpacing * (m_ItemCount - ItemCount);
            m_VerticalTrans.DOKill();
            m_VerticalTrans.DOAnchorPosY(distance, 0.1f);
        }
    }
    #endregion

    #region 大图
    /// <summary>
    /// 打开道具大图
    /// </summary>
    /// <param name="info"></param>
    void OpenBig(ItemInfo info)
    {
        // Closes all popups and clears m_lastItemSelect, so callers that need it set it
        // afterwards.
        UIRoot.Instance.CloseAllPop();
        m_BigIcon.color = Color.white;
        m_lastItemSelect = null;
        m_BigIcon.sprite = info.m_BigSprite;
        m_BigIcon.SetNativeSize();
        m_BigGo.SetActive(true);
    }
    /// <summary>
    /// 关闭大图
    /// </summary>
    public void CloseBig()
    {
        // Returns early when the image is hidden, leaving the selection as it is.
        if (!m_BigGo.activeInHierarchy) return;
        if (m_SelectedItem != null) 
            m_SelectedItem.UnSelect();
        m_SelectedItem = m_lastItemSelect = null;
        m_BigIcon.sprite = null;
        m_BigGo.SetActive(false);
    }
    /// <summary>
    /// 根据道具获得对应扩展信息
    /// </summary>
    /// <param name="info"></param>
    /// <param name="bagPopInfo"></param>
    /// <returns></returns>
    bool GetBagPopInfo(ItemInfo info, out BagPopInfo bagPopInfo)
    {
        bagPopInfo = null;
        MissionBase mission = MissionManager.Instance.m_MissionNow;
        for (int i = 0; i < mission.m_BagPopInfos.Length; i++)
        {
            if (mission.m_BagPopInfos[i].m_ItemName.Equals(info.m_ItemName))
            {
                bagPopInfo = mission.m_BagPopInfos[i];
                break;
            }
        }
        if (bagPopInfo != null) return true;
        Debug.LogWarning("不存在任务扩展预制体：" + info.m_ItemName);
        return false;
    }
    /// <summary>
    /// 根据当前选中项，获得对应组合拆解信息
    /// </summary>
    /// <param name="csinfo"></param>
    /// <returns></returns>
    bool GetCSInfo(out CSInfo csinfo)
    {
        csinfo = null;
        MissionBase mission = MissionManager.Instance.m_MissionNow;
        // Combi needs m_lastItemSelect set, and a recipe matches the two item names in either
        // order; Split matches the selected item alone as the recipe's old name.
        if (m_SelectedItem.m_Info.m_ItemType == ItemType.Combi)
        {
            for (int i = 0; i < mission.m_CombiInfos.Length; i++)
            {
                if ((mission.m_CombiInfos[i].m_OldName.Equals(m_lastItemSelect.m_Info.m_ItemName) && mission.m_CombiInfos[i].m_PartName.Equals(m_SelectedItem.m_Info.m_ItemName))
                     || (mission.m_CombiInfos[i].m_PartName.Equals(m_lastItemSelect.m_Info.m_ItemName) && mission.m_CombiInfos[i].m_OldName.Equals(m_SelectedItem.m_Info.m_ItemName)))
                {
                    csinfo = mission.m_CombiInfos[i];
                    break;
                }
            }
        }
        else if (m_SelectedItem.m_Info.m_ItemType == ItemType.Split)
        {
            for (int i = 0; i < mission.m_SplitInfos.Length; i++)
            {
                if (mission.m_SplitInfos[i].m_OldName.Equals(m_SelectedItem.m_Info.m_ItemName))
                {
                    csinfo = mission.m_SplitInfos[i];
                    break;
                }
            }
        }
        if (csinfo != null) return true;
        Debug.LogWarning("不存在组合／拆解道具：" + m_SelectedItem.m_Info.m_ItemName);
        return false;
    }
    /// <summary>
    /// 组合拆解关闭大图
    /// </summary>
    public void Btn_BigIconClick()
    {
        // Tip images are view-only, so clicking them does nothing.
        if (m_SelectedItem.m_Info.m_ItemType == ItemType.Tip) return;
        // With no first item recorded, the shown item stands for both sides, which is how a Split
        // item is split.
        if (m_lastItemSelect == null)
            m_lastItemSelect = m_SelectedItem;
        CSInfo info;
        if (!GetCSInfo(out info)) return;
        m_BigIcon.sprite = info.m_BigSprite;
        m_BigIcon.SetNativeSize();
        // Both inputs are removed, the selected one only once when both sides are the same item.
        if (m_SelectedItem != m_lastItemSelect)
            RemoveItem(m_lastItemSelect);
        RemoveItem(m_SelectedItem);
        // The recipe result is added as a new item, then the old selection is cleared so
        // SelectItem treats the result as a fresh first click.
        var newitem = GetItem(info);
        Sort();
        m_SelectedItem.UnSelect();
        m_SelectedItem = m_lastItemSelect = null;
        SelectItem(newitem);
    }
    /// <summary>
    /// 关闭大图
    /// </summary>
    public void Btn_CloseBig()
    {
        SoundManager.Instance.PlayButtonEffect();
        CloseBig();
    }
    #endregion
}
