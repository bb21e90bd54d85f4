/*
 * Drawer-lock popup on SPMBase that shows its dial values on Panel8_SquareTable's lock texts and
 * opens that table's drawer on success.
 */
using UnityEngine;

public class Pop8_DrawLock : SPMBase
{
    public Panel8_SquareTable m_PanelTable;

    /// <summary>
    /// 解锁成功2
    /// </summary>
    protected override void Success()
    {
        m_PanelTable.OpenDrawer();
    }

    /// <summary>
    /// 更改数字
    /// </summary>
    public override void Btn_ItemClick(int index)
    {
        // The base call runs first, so the text shows its resulting value.
        base.Btn_ItemClick(index);
        m_PanelTable.m_LockTexts[index].text = m_ChooseNum[m_myKey[index]];
    }
}
