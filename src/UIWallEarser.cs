using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// UI wall eraser
/// </summary>
public class UIWallEarser : UIDETB {
    /// <summary>
    /// Mission
    /// </summary>
    public Mission1 m_mission;

    /// <summary>
    /// Touch to erase the paint
    /// </summary>
    /// <param name="data"></param>
    public override void OnPointerDown(PointerEventData data) {
        if (m_mission.m_Bag.IsSelect("Brush")) {
            base.OnPointerDown(data);
        }
    }

    /// <summary>
    /// Wall erasing completed
    /// </summary>
    public override void Complete() {
        m_mission.m_Bag.DeleteItem("Brush");
    }
}
