/*
 * Opens the door when Dish is selected: it spends the dish and sets both the mission's m_OpenDoor
 * and m_IsOver.
 */
using UnityEngine;

public class Panel10_Door : PanelBase {
    public Mission10 m_Mission;

    public void Btn_DoorClick() {
        if (m_Mission.m_Bag.IsSelect("Dish")) {
            m_Mission.m_Bag.UseItem(true);
            m_Mission.m_DoorOpenImage.ShowImage();
            m_Mission.m_OpenDoor = true;
            m_IsOver = true;
        }
    }
}
