/*
 * A digit lock for the table drawer, with each slot choosing from 0 to 9. On success it unlocks
 * Panel2_Table2, shows the open drawer in both views and sets m_IsOver.
 */
using UnityEngine;
using UnityEngine.UI;
public class Pop2_TableLock : SPMBase
{
    public Panel2_Table2 m_PanelTable;

    private void Start()
    {
        m_ChooseNum = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
    }

    protected override void Success()
    {
        m_PanelTable.m_isOpenTable = true;
        m_PanelTable.m_TableOpenImage.ShowImage();
        m_PanelTable.m_Mission.m_TableOpenImage.Visiable();

        m_IsOver = true;
    }

}
