/*
 * Makes the compass pointer wobble endlessly with a looping punch rotation.
 */
using UnityEngine;
using DG.Tweening;

public class BagPop5_Compass : BagPopBase {
	public RectTransform m_PointerTrans;
	void Start(){
	   m_PointerTrans.DOPunchRotation (new Vector3 (0, 0, 5), 3, 5, 5).SetLoops (-1, LoopType.Yoyo);
	}
}
