/*
 * On start, opens Mission9's second chat entry unless the town was already watched, then sets
 * m_WatchTown for Panel9_ShipDown.
 */
using UnityEngine;

public class Panel9_ShipTown : PanelBase
{
    public Mission9 m_Mission;

    private void Start()
    {
        if (!m_Mission.m_WatchTown) m_Mission.m_Chat.OpenWindow(m_Mission.m_ChatDatas[1]);
        m_Mission.m_WatchTown = true;
    }
}
