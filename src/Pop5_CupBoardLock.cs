/*
 * Runs the cupboard lock popup. With the needle selected, each click steps one of four wheels
 * through the m_Pos positions. A match with m_CorrectKey uses the needle, opens the cupboard,
 * shows the gun and marks the popup over.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
public class Pop5_CupBoardLock : PopBase {
	public Image m_CoverImage;
	public Image m_OpenImage;
	public Image m_GunImage;
	public Image m_LockTrigger;
	public RectTransform[] m_LockTrans;
	public float[] m_Pos;
	public Mission5 m_Mission;
	string m_CorrectKey="3112";
	int[] m_MyKey=new int[4];

	public void Btn_CoverClick(){
		m_CoverImage.HideImage (false);
	}
	public void Btn_ItemClick(int index){
		if(!m_Mission.m_Bag.IsSelect("Needle")){return;}
		// Values wrap at m_Pos.Length; with four positions, a wheel goes 0, 1, 2, 3, then back to
		// 0.
		m_MyKey [index] = (++m_MyKey [index]) % m_Pos.Length;
		m_LockTrans [index].DOComplete ();
		m_LockTrans [index].DOAnchorPosY (m_Pos[m_MyKey [index]],0.1f);
		string answer = string.Empty;
		for (int i = 0; i < m_MyKey.Length; i++) {
			answer += m_MyKey [i];
		}
		if (answer.Equals (m_CorrectKey)) {
			m_Mission.m_Bag.UseItem (true);
			m_OpenImage.ShowImage ();
			m_GunImage.ShowImage (true);
			m_LockTrigger.raycastTarget = false;
			m_IsOver = true;
		}
	}
}
