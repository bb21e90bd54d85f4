/*
 * Runs the cannon popup. Each shot fired with the selected Fire appends the cannon number to a
 * sequence. The correct sequence shows the open door and disables every cannon trigger.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class Pop5_Artillery : PopBase {
	public Image m_FireImage;
	public Mission5 m_Misison;
	public PanelBase[] m_ShipPanels;
	public GameObject[] m_ArtillerySmokes;
	public GameObject[] m_ArtilleryFires;
	int m_index;
	string m_CorrectKey="23214";
	string m_myKey=string.Empty;


	public void Open(int index){
		m_index = index;
		m_FireImage.InVisiable ();
		m_FireImage.raycastTarget = true;
		if (index % 2 == 0) {
			transform.localScale = Vector3.one;
		} else {
			transform.localScale=new Vector3(-1,1,1);
		}
		Open ();
	}
	public void Btn_FireClick(){
		if(!m_Misison.m_Bag.IsSelect("Fire")){return;}
		m_myKey += m_index;
		if (m_myKey.Equals (m_CorrectKey)) {
			m_Misison.m_DoorOpenImage.ShowImage (true);
			for (int i = 0; i < m_Misison.m_ArtilleryTriggers.Length; i++) {
				m_Misison.m_ArtilleryTriggers[i].raycastTarget = false;
			}
		}else if(!m_CorrectKey.StartsWith(m_myKey)){
			// A wrong step clears the whole sequence, including the cannon just fired, so entry
			// starts over from the next shot.
			m_myKey=string.Empty;
		}
		// The index is copied to a local variable so the callback keeps the cannon that was fired,
		// even if Open(int) changes m_index first.
		int index = m_index;
		m_FireImage.ShowImage (false).OnComplete(()=>{
			m_ShipPanels [index%2].Open ();
			// Cannon numbers start at 1. Firing cannon 1 lights fire and smoke 0 and clears smoke
			// 2; firing cannon 4 lights fire and smoke 3 and clears smoke 1.
			m_ArtilleryFires [index - 1].SetActive (true);
			m_ArtillerySmokes [index - 1].SetActive (true);
			if (index >= 3) {
				m_ArtillerySmokes [index - 3].SetActive (false);
			} else {
				m_ArtillerySmokes [index + 1].SetActive (false);
			}
		});
	}
}
