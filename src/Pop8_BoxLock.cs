/*
 * Box-lock popup built on SPMBase. Each dial click updates its text from the inherited m_ChooseNum
 * and m_myKey. Success opens the box, reveals a key and shows the open box in the Mission8 globe
 * view, and Btn_GetKey then moves that key into the bag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pop8_BoxLock : SPMBase
{
    public Image m_BoxOpenImage;
    public Image m_BoxTrigger;
    public Image m_KeyImage;

    public Text[] m_Texts;

    public Sprite m_KeySprite;

    public Mission8 m_Mission;

    /// <summary>
    /// 解锁成功1
    /// </summary>
    protected override void Success()
    {
        m_BoxOpenImage.ShowImage();
        m_KeyImage.ShowImage(true);
        m_Mission.m_GlobeBoxOpenImage.Visiable();
        // The box trigger is switched off so the lock cannot be opened again.
        m_BoxTrigger.raycastTarget = false;
    }

    /// <summary>
    /// 获取钥匙
    /// </summary>
    public void Btn_GetKey()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Key", m_KeySprite));
        m_KeyImage.HideImage(false);
    }

    /// <summary>
    /// 更改数字
    /// </summary>
    public override void Btn_ItemClick(int index)
    {
        // The base call runs first, so the text shows the value it leaves in m_myKey.
        base.Btn_ItemClick(index);
        m_Texts[index].text = m_ChooseNum[m_myKey[index]];
    }
}
