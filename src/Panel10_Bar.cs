/*
 * Shows a set of pointers that wobble endlessly and can be snapped to a preset angle. SetPointer
 * indexes m_Rotation, kills each pointer's tween, sets its z rotation, then restarts the wobble.
 */
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;

public class Panel10_Bar : PanelBase {
    public RectTransform[] m_PointerTrans;
    public float[] m_Rotation = new float[3];

    private void Start() {
        for (int i = 0; i < m_PointerTrans.Length; i++) {
            m_PointerTrans[i].DOPunchRotation(new Vector3(0, 0, 5), 1).SetLoops(-1,LoopType.Yoyo);
        }
    }

    public void SetPointer(int index) {
        Quaternion targetRotation=Quaternion.Euler(0,0,m_Rotation[index]);
        for (int i = 0; i < m_PointerTrans.Length; i++) {
            m_PointerTrans[i].DOKill();
            m_PointerTrans[i].rotation= targetRotation;
            m_PointerTrans[i].DOPunchRotation(new Vector3(0, 0, 5), 1).SetLoops(-1, LoopType.Yoyo);
        }
    }
}
