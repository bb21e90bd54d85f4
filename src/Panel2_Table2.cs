/*
 * A second table close-up with a crow and a paper tip to collect; each leaves this panel and the
 * scene as it enters the bag. Its drawer opens a panel once it is unlocked, and shows the lock
 * popup until then.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel2_Table2 : PanelBase
{
    public Image m_CrowImage;
    public Image m_PaperTipImage;
    public Image m_TableOpenImage;
    public Sprite m_CrowSprite;
    public Sprite m_PaperSprite;
    public Sprite m_PaperSpriteBig;

    [HideInInspector]
    public bool m_isOpenTable;

    public Pop2_TableLock m_PopTableLock;
    public Panel2_TableOpen m_PanelOpenTable;
    public Mission2 m_Mission;
    public void Btn_GetCrow()
    {

        m_CrowImage.HideImage(false);
        m_Mission.m_Bag.GetItem(new ItemInfo("Crow", m_CrowSprite, ItemType.Normal, null));
        m_Mission.m_CrowImage.InVisiable();   

    }

    public void Btn_GetPaper()
    {
        m_PaperTipImage.HideImage(false);
        m_Mission.m_Bag.GetItem(new ItemInfo("PaperTip", m_PaperSprite, ItemType.Tip, m_PaperSpriteBig));
        m_Mission.m_PaperTipImage.InVisiable();
    }

    public void Btn_OpenTable()
    {
        if(m_isOpenTable)
        {
            m_PanelOpenTable.Open();
        }
        else
        {
            m_PopTableLock.Open();
        }
    }

}
