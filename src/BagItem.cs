/*
 * A single bag slot that shows an item's icon and tells its owning Window_Bag when it is clicked.
 * The bag must call Init first, then uses Refresh or Clear to fill or empty the slot, and Select
 * or UnSelect to swap its background.
 */
using UnityEngine;
using UnityEngine.UI;

public class BagItem : MonoBehaviour
{
    public Image m_Icon;
    public Image m_Bg;
    /// <summary>
    /// Index 0 is the unselected background and index 1 the selected one, so the array needs at
    /// least two sprites.
    /// </summary>
    public Sprite[] m_BgSprites;
    public ItemInfo m_Info { get; private set; }
    public Window_Bag m_Bag { get; private set; }

    public void Init(Window_Bag bag)
    {
        m_Bag = bag;
    }

    public void Refresh(ItemInfo info)
    {
        m_Info = info;
        m_Icon.sprite = info.m_Sprite;
        m_Icon.gameObject.SetActive(true);
    }

    public void Clear()
    {
        m_Info = null;
        m_Icon.gameObject.SetActive(false);
    }

    public void UnSelect()
    {
        m_Bg.sprite = m_BgSprites[0];
    }

    public void Select()
    {
        m_Bg.sprite = m_BgSprites[1];
    }

    #region NGUI-回调事件
    public void Btn_ItemClick()
    {
        SoundManager.Instance.PlayButtonEffect();
        // The click sound plays even on an empty slot, but an empty slot never becomes the
        // selection.
        if (m_Info == null) return;
        m_Bag.SelectItem(this);
    }
    #endregion
}
